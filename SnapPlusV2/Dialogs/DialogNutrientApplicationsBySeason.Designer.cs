using System;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs {
    partial class DialogNutrientApplicationsBySeason {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogNutrientApplicationsBySeason));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.labelFarmSummary = new System.Windows.Forms.Label();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.labelNote = new System.Windows.Forms.Label();
            this.numericUpDownNoOfYears = new System.Windows.Forms.NumericUpDown();
            this.labelNoOfYears = new System.Windows.Forms.Label();
            this.numericUpDownStartYear = new System.Windows.Forms.NumericUpDown();
            this.labelStartYear = new System.Windows.Forms.Label();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.labelFertilizer = new System.Windows.Forms.Label();
            this.labelBiosolids = new System.Windows.Forms.Label();
            this.labelGrazing = new System.Windows.Forms.Label();
            this.labelManure = new System.Windows.Forms.Label();
            this.labelAcresApplied = new System.Windows.Forms.Label();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxGrazing = new System.Windows.Forms.CheckBox();
            this.checkBoxFertilizer = new System.Windows.Forms.CheckBox();
            this.checkBoxBiosolid = new System.Windows.Forms.CheckBox();
            this.checkBoxManure = new System.Windows.Forms.CheckBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.dataGridViewSource = new System.Windows.Forms.DataGridView();
            this.ColumnCropYear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNutrientType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSourceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFall = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnWinter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSpring = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSummer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnGrazing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAvailable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPlanned = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRemaining = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNoOfYears)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartYear)).BeginInit();
            this.panelFooter.SuspendLayout();
            this.groupBoxOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSource)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.labelFarmSummary);
            this.panelHeader.Controls.Add(this.buttonRefresh);
            this.panelHeader.Controls.Add(this.labelNote);
            this.panelHeader.Controls.Add(this.numericUpDownNoOfYears);
            this.panelHeader.Controls.Add(this.labelNoOfYears);
            this.panelHeader.Controls.Add(this.numericUpDownStartYear);
            this.panelHeader.Controls.Add(this.labelStartYear);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(834, 70);
            this.panelHeader.TabIndex = 0;
            // 
            // labelFarmSummary
            // 
            this.labelFarmSummary.AutoSize = true;
            this.labelFarmSummary.Location = new System.Drawing.Point(596, 4);
            this.labelFarmSummary.Name = "labelFarmSummary";
            this.labelFarmSummary.Size = new System.Drawing.Size(46, 16);
            this.labelFarmSummary.TabIndex = 9;
            this.labelFarmSummary.Text = "Farm: ";
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonRefresh.Image = ((System.Drawing.Image)(resources.GetObject("buttonRefresh.Image")));
            this.buttonRefresh.Location = new System.Drawing.Point(300, 29);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(26, 26);
            this.buttonRefresh.TabIndex = 2;
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // labelNote
            // 
            this.labelNote.AutoSize = true;
            this.labelNote.Location = new System.Drawing.Point(329, 34);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(243, 16);
            this.labelNote.TabIndex = 7;
            this.labelNote.Text = "\'Refresh\' after changing any applications.";
            // 
            // numericUpDownNoOfYears
            // 
            this.numericUpDownNoOfYears.Location = new System.Drawing.Point(143, 31);
            this.numericUpDownNoOfYears.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numericUpDownNoOfYears.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNoOfYears.Name = "numericUpDownNoOfYears";
            this.numericUpDownNoOfYears.Size = new System.Drawing.Size(80, 22);
            this.numericUpDownNoOfYears.TabIndex = 1;
            this.numericUpDownNoOfYears.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownNoOfYears.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNoOfYears.ValueChanged += new System.EventHandler(this.numericUpDownStartYear_ValueChanged);
            // 
            // labelNoOfYears
            // 
            this.labelNoOfYears.Location = new System.Drawing.Point(131, 8);
            this.labelNoOfYears.Name = "labelNoOfYears";
            this.labelNoOfYears.Size = new System.Drawing.Size(100, 20);
            this.labelNoOfYears.TabIndex = 5;
            this.labelNoOfYears.Text = "No. of years";
            this.labelNoOfYears.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numericUpDownStartYear
            // 
            this.numericUpDownStartYear.Location = new System.Drawing.Point(20, 31);
            this.numericUpDownStartYear.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.numericUpDownStartYear.Minimum = new decimal(new int[] {
            1980,
            0,
            0,
            0});
            this.numericUpDownStartYear.Name = "numericUpDownStartYear";
            this.numericUpDownStartYear.Size = new System.Drawing.Size(80, 22);
            this.numericUpDownStartYear.TabIndex = 0;
            this.numericUpDownStartYear.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownStartYear.Value = new decimal(new int[] {
            2013,
            0,
            0,
            0});
            this.numericUpDownStartYear.ValueChanged += new System.EventHandler(this.numericUpDownStartYear_ValueChanged);
            // 
            // labelStartYear
            // 
            this.labelStartYear.Location = new System.Drawing.Point(12, 8);
            this.labelStartYear.Name = "labelStartYear";
            this.labelStartYear.Size = new System.Drawing.Size(100, 20);
            this.labelStartYear.TabIndex = 1;
            this.labelStartYear.Text = "Start crop year";
            this.labelStartYear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelFooter
            // 
            this.panelFooter.Controls.Add(this.labelFertilizer);
            this.panelFooter.Controls.Add(this.labelBiosolids);
            this.panelFooter.Controls.Add(this.labelGrazing);
            this.panelFooter.Controls.Add(this.labelManure);
            this.panelFooter.Controls.Add(this.labelAcresApplied);
            this.panelFooter.Controls.Add(this.groupBoxOptions);
            this.panelFooter.Controls.Add(this.buttonClose);
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Location = new System.Drawing.Point(0, 244);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new System.Drawing.Size(834, 70);
            this.panelFooter.TabIndex = 1;
            // 
            // labelFertilizer
            // 
            this.labelFertilizer.AutoSize = true;
            this.labelFertilizer.Location = new System.Drawing.Point(503, 47);
            this.labelFertilizer.Name = "labelFertilizer";
            this.labelFertilizer.Size = new System.Drawing.Size(62, 16);
            this.labelFertilizer.TabIndex = 25;
            this.labelFertilizer.Text = "Fertilizer:";
            this.labelFertilizer.Visible = false;
            // 
            // labelBiosolids
            // 
            this.labelBiosolids.AutoSize = true;
            this.labelBiosolids.Location = new System.Drawing.Point(403, 47);
            this.labelBiosolids.Name = "labelBiosolids";
            this.labelBiosolids.Size = new System.Drawing.Size(65, 16);
            this.labelBiosolids.TabIndex = 24;
            this.labelBiosolids.Text = "Biosolids:";
            this.labelBiosolids.Visible = false;
            // 
            // labelGrazing
            // 
            this.labelGrazing.AutoSize = true;
            this.labelGrazing.Location = new System.Drawing.Point(303, 47);
            this.labelGrazing.Name = "labelGrazing";
            this.labelGrazing.Size = new System.Drawing.Size(57, 16);
            this.labelGrazing.TabIndex = 23;
            this.labelGrazing.Text = "Grazing:";
            this.labelGrazing.Visible = false;
            // 
            // labelManure
            // 
            this.labelManure.AutoSize = true;
            this.labelManure.Location = new System.Drawing.Point(147, 47);
            this.labelManure.Name = "labelManure";
            this.labelManure.Size = new System.Drawing.Size(60, 16);
            this.labelManure.TabIndex = 22;
            this.labelManure.Text = "Acres of:";
            this.labelManure.Visible = false;
            // 
            // labelAcresApplied
            // 
            this.labelAcresApplied.AutoSize = true;
            this.labelAcresApplied.Location = new System.Drawing.Point(616, 7);
            this.labelAcresApplied.Name = "labelAcresApplied";
            this.labelAcresApplied.Size = new System.Drawing.Size(89, 16);
            this.labelAcresApplied.TabIndex = 21;
            this.labelAcresApplied.Text = "AcresApplied:";
            this.labelAcresApplied.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAcresApplied.Visible = false;
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Controls.Add(this.checkBoxGrazing);
            this.groupBoxOptions.Controls.Add(this.checkBoxFertilizer);
            this.groupBoxOptions.Controls.Add(this.checkBoxBiosolid);
            this.groupBoxOptions.Controls.Add(this.checkBoxManure);
            this.groupBoxOptions.Location = new System.Drawing.Point(177, 1);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new System.Drawing.Size(406, 44);
            this.groupBoxOptions.TabIndex = 1;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "Display options";
            // 
            // checkBoxGrazing
            // 
            this.checkBoxGrazing.AutoSize = true;
            this.checkBoxGrazing.Checked = true;
            this.checkBoxGrazing.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxGrazing.Location = new System.Drawing.Point(110, 19);
            this.checkBoxGrazing.Name = "checkBoxGrazing";
            this.checkBoxGrazing.Size = new System.Drawing.Size(72, 20);
            this.checkBoxGrazing.TabIndex = 5;
            this.checkBoxGrazing.Text = "Grazing";
            this.checkBoxGrazing.UseVisualStyleBackColor = true;
            this.checkBoxGrazing.Click += new System.EventHandler(this.checkBoxFilter_Clicked);
            // 
            // checkBoxFertilizer
            // 
            this.checkBoxFertilizer.AutoSize = true;
            this.checkBoxFertilizer.Location = new System.Drawing.Point(310, 19);
            this.checkBoxFertilizer.Name = "checkBoxFertilizer";
            this.checkBoxFertilizer.Size = new System.Drawing.Size(77, 20);
            this.checkBoxFertilizer.TabIndex = 7;
            this.checkBoxFertilizer.Text = "Fertilizer";
            this.checkBoxFertilizer.UseVisualStyleBackColor = true;
            this.checkBoxFertilizer.Click += new System.EventHandler(this.checkBoxFilter_Clicked);
            // 
            // checkBoxBiosolid
            // 
            this.checkBoxBiosolid.AutoSize = true;
            this.checkBoxBiosolid.Location = new System.Drawing.Point(210, 19);
            this.checkBoxBiosolid.Name = "checkBoxBiosolid";
            this.checkBoxBiosolid.Size = new System.Drawing.Size(80, 20);
            this.checkBoxBiosolid.TabIndex = 6;
            this.checkBoxBiosolid.Text = "Biosolids";
            this.checkBoxBiosolid.UseVisualStyleBackColor = true;
            this.checkBoxBiosolid.Click += new System.EventHandler(this.checkBoxFilter_Clicked);
            // 
            // checkBoxManure
            // 
            this.checkBoxManure.AutoSize = true;
            this.checkBoxManure.Checked = true;
            this.checkBoxManure.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxManure.Location = new System.Drawing.Point(10, 19);
            this.checkBoxManure.Name = "checkBoxManure";
            this.checkBoxManure.Size = new System.Drawing.Size(70, 20);
            this.checkBoxManure.TabIndex = 4;
            this.checkBoxManure.Text = "Manure";
            this.checkBoxManure.UseVisualStyleBackColor = true;
            this.checkBoxManure.Click += new System.EventHandler(this.checkBoxFilter_Clicked);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(23, 15);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 20;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // dataGridViewSource
            // 
            this.dataGridViewSource.AllowUserToAddRows = false;
            this.dataGridViewSource.AllowUserToDeleteRows = false;
            this.dataGridViewSource.AllowUserToOrderColumns = true;
            this.dataGridViewSource.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSource.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewSource.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSource.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCropYear,
            this.ColumnNutrientType,
            this.ColumnSourceName,
            this.ColumnFall,
            this.ColumnWinter,
            this.ColumnSpring,
            this.ColumnSummer,
            this.ColumnGrazing,
            this.ColumnAvailable,
            this.ColumnPlanned,
            this.ColumnRemaining});
            this.dataGridViewSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSource.Location = new System.Drawing.Point(0, 70);
            this.dataGridViewSource.Name = "dataGridViewSource";
            this.dataGridViewSource.ReadOnly = true;
            this.dataGridViewSource.RowHeadersVisible = false;
            this.dataGridViewSource.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewSource.Size = new System.Drawing.Size(834, 174);
            this.dataGridViewSource.TabIndex = 3;
            this.dataGridViewSource.TabStop = false;
            this.dataGridViewSource.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSource_CellEnter);
            this.dataGridViewSource.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewSource_ColumnWidthChanged);
            // 
            // ColumnCropYear
            // 
            this.ColumnCropYear.DataPropertyName = "CropYear";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnCropYear.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColumnCropYear.HeaderText = "Crop Year";
            this.ColumnCropYear.Name = "ColumnCropYear";
            this.ColumnCropYear.ReadOnly = true;
            this.ColumnCropYear.Width = 60;
            // 
            // ColumnNutrientType
            // 
            this.ColumnNutrientType.DataPropertyName = "NutrientType";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnNutrientType.DefaultCellStyle = dataGridViewCellStyle1;
            this.ColumnNutrientType.HeaderText = "Nutrient Type";
            this.ColumnNutrientType.Name = "ColumnNutrientType";
            this.ColumnNutrientType.ReadOnly = true;
            this.ColumnNutrientType.Width = 75;
            // 
            // ColumnSourceName
            // 
            this.ColumnSourceName.DataPropertyName = "SourceName";
            this.ColumnSourceName.HeaderText = "Source Name";
            this.ColumnSourceName.Name = "ColumnSourceName";
            this.ColumnSourceName.ReadOnly = true;
            this.ColumnSourceName.Width = 165;
            // 
            // ColumnFall
            // 
            this.ColumnFall.DataPropertyName = "Fall";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "N0";
            dataGridViewCellStyle12.NullValue = "0";
            this.ColumnFall.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColumnFall.HeaderText = "Fall";
            this.ColumnFall.Name = "ColumnFall";
            this.ColumnFall.ReadOnly = true;
            this.ColumnFall.Width = 60;
            // 
            // ColumnWinter
            // 
            this.ColumnWinter.DataPropertyName = "Winter";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N0";
            dataGridViewCellStyle8.NullValue = "0";
            this.ColumnWinter.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColumnWinter.HeaderText = "Winter";
            this.ColumnWinter.Name = "ColumnWinter";
            this.ColumnWinter.ReadOnly = true;
            this.ColumnWinter.Width = 60;
            // 
            // ColumnSpring
            // 
            this.ColumnSpring.DataPropertyName = "Spring";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "N0";
            dataGridViewCellStyle13.NullValue = "0";
            this.ColumnSpring.DefaultCellStyle = dataGridViewCellStyle13;
            this.ColumnSpring.HeaderText = "Spring";
            this.ColumnSpring.Name = "ColumnSpring";
            this.ColumnSpring.ReadOnly = true;
            this.ColumnSpring.Width = 60;
            // 
            // ColumnSummer
            // 
            this.ColumnSummer.DataPropertyName = "Summer";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.Format = "N0";
            dataGridViewCellStyle14.NullValue = "0";
            this.ColumnSummer.DefaultCellStyle = dataGridViewCellStyle14;
            this.ColumnSummer.HeaderText = "Summer";
            this.ColumnSummer.Name = "ColumnSummer";
            this.ColumnSummer.ReadOnly = true;
            this.ColumnSummer.Width = 60;
            // 
            // ColumnGrazing
            // 
            this.ColumnGrazing.DataPropertyName = "Grazing";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Format = "N0";
            dataGridViewCellStyle15.NullValue = "0";
            this.ColumnGrazing.DefaultCellStyle = dataGridViewCellStyle15;
            this.ColumnGrazing.HeaderText = "Grazing";
            this.ColumnGrazing.Name = "ColumnGrazing";
            this.ColumnGrazing.ReadOnly = true;
            this.ColumnGrazing.Width = 60;
            // 
            // ColumnAvailable
            // 
            this.ColumnAvailable.DataPropertyName = "TotalAvailable";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Format = "N0";
            dataGridViewCellStyle16.NullValue = "0";
            this.ColumnAvailable.DefaultCellStyle = dataGridViewCellStyle16;
            this.ColumnAvailable.HeaderText = "Available";
            this.ColumnAvailable.Name = "ColumnAvailable";
            this.ColumnAvailable.ReadOnly = true;
            this.ColumnAvailable.Width = 75;
            // 
            // ColumnPlanned
            // 
            this.ColumnPlanned.DataPropertyName = "TotalPlanned";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Format = "N0";
            dataGridViewCellStyle17.NullValue = "0";
            this.ColumnPlanned.DefaultCellStyle = dataGridViewCellStyle17;
            this.ColumnPlanned.HeaderText = "Applications";
            this.ColumnPlanned.Name = "ColumnPlanned";
            this.ColumnPlanned.ReadOnly = true;
            this.ColumnPlanned.Width = 80;
            // 
            // ColumnRemaining
            // 
            this.ColumnRemaining.DataPropertyName = "TotalRemaining";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.Format = "N0";
            dataGridViewCellStyle18.NullValue = "0";
            this.ColumnRemaining.DefaultCellStyle = dataGridViewCellStyle18;
            this.ColumnRemaining.HeaderText = "Remaining";
            this.ColumnRemaining.Name = "ColumnRemaining";
            this.ColumnRemaining.ReadOnly = true;
            this.ColumnRemaining.Width = 75;
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "CropYear";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle19;
            this.dataGridViewTextBoxColumn1.HeaderText = "Crop Year";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 60;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "NutrientType";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle20;
            this.dataGridViewTextBoxColumn2.HeaderText = "Nutrient Type";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 75;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "SourceName";
            this.dataGridViewTextBoxColumn3.HeaderText = "Source Name";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 165;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "Fall";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.Format = "N0";
            dataGridViewCellStyle21.NullValue = "0";
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle21;
            this.dataGridViewTextBoxColumn4.HeaderText = "Fall";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Width = 60;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "Winter";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle22.Format = "N0";
            dataGridViewCellStyle22.NullValue = "0";
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle22;
            this.dataGridViewTextBoxColumn5.HeaderText = "Winter";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Width = 60;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "Spring";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle23.Format = "N0";
            dataGridViewCellStyle23.NullValue = "0";
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle23;
            this.dataGridViewTextBoxColumn6.HeaderText = "Spring";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.Width = 60;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "Summer";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle24.Format = "N0";
            dataGridViewCellStyle24.NullValue = "0";
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle24;
            this.dataGridViewTextBoxColumn7.HeaderText = "Summer";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.Width = 60;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "Grazing";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N0";
            dataGridViewCellStyle3.NullValue = "0";
            this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn8.HeaderText = "Grazing";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.Width = 60;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "TotalAvailable";
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle25.Format = "N0";
            dataGridViewCellStyle25.NullValue = "0";
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle25;
            this.dataGridViewTextBoxColumn9.HeaderText = "Available";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.Width = 75;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DataPropertyName = "TotalPlanned";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = "0";
            this.dataGridViewTextBoxColumn10.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn10.HeaderText = "Applications";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.Width = 80;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.DataPropertyName = "TotalRemaining";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N0";
            dataGridViewCellStyle6.NullValue = "0";
            this.dataGridViewTextBoxColumn11.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn11.HeaderText = "Remaining";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.Width = 75;
            // 
            // DialogNutrientApplicationsBySeason
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 314);
            this.Controls.Add(this.dataGridViewSource);
            this.Controls.Add(this.panelFooter);
            this.Controls.Add(this.panelHeader);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpButton = true;
            this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 250);
            this.Name = "DialogNutrientApplicationsBySeason";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nutrient Applications by Season";
            this.TopMost = true;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogNutrientApplicationsBySeason_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogNutrientApplicationsBySeason_FormClosing);
            this.Load += new System.EventHandler(this.DialogNutrientApplicationsBySeason_Load);
            this.Shown += new System.EventHandler(this.DialogNutrientApplicationsBySeason_Shown);
            this.ResizeEnd += new System.EventHandler(this.DialogNutrientApplicationsBySeason_ResizeEnd);
            this.VisibleChanged += new System.EventHandler(this.DialogNutrientApplicationsBySeason_VisibleChanged);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogNutrientApplicationsBySeason_HelpRequested);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNoOfYears)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartYear)).EndInit();
            this.panelFooter.ResumeLayout(false);
            this.panelFooter.PerformLayout();
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel panelHeader;
        private Label labelStartYear;
        private Panel panelFooter;
        private DataGridView dataGridViewSource;
        private NumericUpDown numericUpDownNoOfYears;
        private Label labelNoOfYears;
        private NumericUpDown numericUpDownStartYear;
        private Button buttonClose;
        private Label labelNote;
        private Button buttonRefresh;
        private GroupBox groupBoxOptions;
        private CheckBox checkBoxGrazing;
        private CheckBox checkBoxFertilizer;
        private CheckBox checkBoxBiosolid;
        private CheckBox checkBoxManure;
        private DataGridViewTextBoxColumn ColumnCropYear;
        private DataGridViewTextBoxColumn ColumnNutrientType;
        private DataGridViewTextBoxColumn ColumnSourceName;
        private DataGridViewTextBoxColumn ColumnFall;
        private DataGridViewTextBoxColumn ColumnWinter;
        private DataGridViewTextBoxColumn ColumnSpring;
        private DataGridViewTextBoxColumn ColumnSummer;
        private DataGridViewTextBoxColumn ColumnGrazing;
        private DataGridViewTextBoxColumn ColumnAvailable;
        private DataGridViewTextBoxColumn ColumnPlanned;
        private DataGridViewTextBoxColumn ColumnRemaining;
        private Timer timer1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private Label labelFarmSummary;
        private Label labelAcresApplied;
        private Label labelFertilizer;
        private Label labelBiosolids;
        private Label labelGrazing;
        private Label labelManure;
    }
}
