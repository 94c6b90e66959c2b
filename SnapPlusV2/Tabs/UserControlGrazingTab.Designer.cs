using SnapPlusV2.Dialogs;

namespace SnapPlusV2.Tabs
{
    partial class UserControlGrazingTab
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlGrazingTab));
            this.panelGrazingHerdsLeft = new System.Windows.Forms.Panel();
            this.panelGrazingHerds = new System.Windows.Forms.Panel();
            this.dataGridViewAnimals = new System.Windows.Forms.DataGridView();
            this.ColumnAnimalType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnNumberOfAnimals = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDailyProduction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTotalDailyProduction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelGrazingHerdsFooter = new System.Windows.Forms.Panel();
            this.buttonSavetoExcel = new System.Windows.Forms.Button();
            this.labelAUStateTotal = new System.Windows.Forms.Label();
            this.labelAU_State = new System.Windows.Forms.Label();
            this.buttonCalc = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.labelHerdTotal = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.panelGrazingHerdHeader = new System.Windows.Forms.Panel();
            this.buttonGrazingEstimator = new System.Windows.Forms.Button();
            this.buttonDeleteAnimalType = new System.Windows.Forms.Button();
            this.buttonAddAnimalType = new System.Windows.Forms.Button();
            this.labelAnimalGroup = new System.Windows.Forms.Label();
            this.buttonAddHerd = new System.Windows.Forms.Button();
            this.comboBoxHerdName = new System.Windows.Forms.ComboBox();
            this.buttonDeleteHerd = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelGrazingHerds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAnimals)).BeginInit();
            this.panelGrazingHerdsFooter.SuspendLayout();
            this.panelGrazingHerdHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGrazingHerdsLeft
            // 
            this.panelGrazingHerdsLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelGrazingHerdsLeft.Location = new System.Drawing.Point(0, 0);
            this.panelGrazingHerdsLeft.Name = "panelGrazingHerdsLeft";
            this.panelGrazingHerdsLeft.Size = new System.Drawing.Size(163, 475);
            this.panelGrazingHerdsLeft.TabIndex = 0;
            // 
            // panelGrazingHerds
            // 
            this.panelGrazingHerds.Controls.Add(this.dataGridViewAnimals);
            this.panelGrazingHerds.Controls.Add(this.panelGrazingHerdsFooter);
            this.panelGrazingHerds.Controls.Add(this.panelGrazingHerdHeader);
            this.panelGrazingHerds.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelGrazingHerds.Location = new System.Drawing.Point(163, 0);
            this.panelGrazingHerds.Name = "panelGrazingHerds";
            this.panelGrazingHerds.Size = new System.Drawing.Size(684, 475);
            this.panelGrazingHerds.TabIndex = 102;
            // 
            // dataGridViewAnimals
            // 
            this.dataGridViewAnimals.AllowUserToAddRows = false;
            this.dataGridViewAnimals.AllowUserToDeleteRows = false;
            this.dataGridViewAnimals.AllowUserToResizeColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAnimals.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewAnimals.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAnimals.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnAnimalType,
            this.ColumnNumberOfAnimals,
            this.ColumnDailyProduction,
            this.ColumnTotalDailyProduction,
            this.ColumnAU});
            this.dataGridViewAnimals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewAnimals.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewAnimals.Location = new System.Drawing.Point(0, 138);
            this.dataGridViewAnimals.MultiSelect = false;
            this.dataGridViewAnimals.Name = "dataGridViewAnimals";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAnimals.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewAnimals.RowHeadersWidth = 30;
            this.dataGridViewAnimals.ShowCellToolTips = false;
            this.dataGridViewAnimals.Size = new System.Drawing.Size(684, 237);
            this.dataGridViewAnimals.TabIndex = 87;
            this.dataGridViewAnimals.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewAnimals_CellBeginEdit);
            this.dataGridViewAnimals.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAnimals_CellEndEdit);
            this.dataGridViewAnimals.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAnimals_CellValidated);
            this.dataGridViewAnimals.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAnimals_CellValueChanged);
            this.dataGridViewAnimals.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewAnimals_CurrentCellDirtyStateChanged);
            this.dataGridViewAnimals.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewAnimals_DataBindingComplete);
            this.dataGridViewAnimals.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewAnimals_DataError);
            this.dataGridViewAnimals.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.dataGridViewAnimals_HelpRequested);
            this.dataGridViewAnimals.Leave += new System.EventHandler(this.dataGridViewAnimals_Leave);
            // 
            // ColumnAnimalType
            // 
            this.ColumnAnimalType.DataPropertyName = "AnimalType";
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColumnAnimalType.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnAnimalType.FillWeight = 228.4264F;
            this.ColumnAnimalType.HeaderText = "Animal Type";
            this.ColumnAnimalType.Name = "ColumnAnimalType";
            this.ColumnAnimalType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnAnimalType.Width = 300;
            // 
            // ColumnNumberOfAnimals
            // 
            this.ColumnNumberOfAnimals.DataPropertyName = "NumberOfAnimals";
            this.ColumnNumberOfAnimals.FillWeight = 40.95519F;
            this.ColumnNumberOfAnimals.HeaderText = "Number of Animals";
            this.ColumnNumberOfAnimals.MaxInputLength = 5;
            this.ColumnNumberOfAnimals.Name = "ColumnNumberOfAnimals";
            this.ColumnNumberOfAnimals.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnNumberOfAnimals.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnNumberOfAnimals.Width = 80;
            // 
            // ColumnDailyProduction
            // 
            this.ColumnDailyProduction.DataPropertyName = "DailyProduction";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle4.Format = "###,##0.####";
            this.ColumnDailyProduction.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColumnDailyProduction.FillWeight = 207.7528F;
            this.ColumnDailyProduction.HeaderText = "Daily Manure Production (lbs/animal)";
            this.ColumnDailyProduction.Name = "ColumnDailyProduction";
            this.ColumnDailyProduction.ReadOnly = true;
            this.ColumnDailyProduction.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnDailyProduction.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnDailyProduction.Width = 86;
            // 
            // ColumnTotalDailyProduction
            // 
            this.ColumnTotalDailyProduction.DataPropertyName = "TotalProduction";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle5.Format = "N0";
            this.ColumnTotalDailyProduction.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColumnTotalDailyProduction.FillWeight = 40.95519F;
            this.ColumnTotalDailyProduction.HeaderText = "Total Daily Manure Production (lbs/day)";
            this.ColumnTotalDailyProduction.Name = "ColumnTotalDailyProduction";
            this.ColumnTotalDailyProduction.ReadOnly = true;
            this.ColumnTotalDailyProduction.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnTotalDailyProduction.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnTotalDailyProduction.Width = 87;
            // 
            // ColumnAU
            // 
            this.ColumnAU.DataPropertyName = "AU";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle6.Format = "N0";
            this.ColumnAU.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColumnAU.FillWeight = 40.95519F;
            this.ColumnAU.HeaderText = "AU";
            this.ColumnAU.Name = "ColumnAU";
            this.ColumnAU.ReadOnly = true;
            this.ColumnAU.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnAU.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnAU.Width = 70;
            // 
            // panelGrazingHerdsFooter
            // 
            this.panelGrazingHerdsFooter.Controls.Add(this.buttonSavetoExcel);
            this.panelGrazingHerdsFooter.Controls.Add(this.labelAUStateTotal);
            this.panelGrazingHerdsFooter.Controls.Add(this.labelAU_State);
            this.panelGrazingHerdsFooter.Controls.Add(this.buttonCalc);
            this.panelGrazingHerdsFooter.Controls.Add(this.label13);
            this.panelGrazingHerdsFooter.Controls.Add(this.labelHerdTotal);
            this.panelGrazingHerdsFooter.Controls.Add(this.label14);
            this.panelGrazingHerdsFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelGrazingHerdsFooter.Location = new System.Drawing.Point(0, 375);
            this.panelGrazingHerdsFooter.Name = "panelGrazingHerdsFooter";
            this.panelGrazingHerdsFooter.Size = new System.Drawing.Size(684, 100);
            this.panelGrazingHerdsFooter.TabIndex = 1;
            // 
            // buttonSavetoExcel
            // 
            this.buttonSavetoExcel.Location = new System.Drawing.Point(252, 65);
            this.buttonSavetoExcel.Name = "buttonSavetoExcel";
            this.buttonSavetoExcel.Size = new System.Drawing.Size(150, 26);
            this.buttonSavetoExcel.TabIndex = 108;
            this.buttonSavetoExcel.Text = "Save to Excel";
            this.toolTip1.SetToolTip(this.buttonSavetoExcel, "Save the grid data to an Excel file");
            this.buttonSavetoExcel.UseVisualStyleBackColor = true;
            this.buttonSavetoExcel.Click += new System.EventHandler(this.buttonSavetoExcel_Click);
            // 
            // labelAUStateTotal
            // 
            this.labelAUStateTotal.BackColor = System.Drawing.SystemColors.Highlight;
            this.labelAUStateTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelAUStateTotal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAUStateTotal.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelAUStateTotal.Location = new System.Drawing.Point(516, 9);
            this.labelAUStateTotal.Name = "labelAUStateTotal";
            this.labelAUStateTotal.Size = new System.Drawing.Size(70, 27);
            this.labelAUStateTotal.TabIndex = 107;
            this.labelAUStateTotal.Text = "N/A";
            this.labelAUStateTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelAU_State
            // 
            this.labelAU_State.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAU_State.Location = new System.Drawing.Point(514, 36);
            this.labelAU_State.Name = "labelAU_State";
            this.labelAU_State.Size = new System.Drawing.Size(70, 16);
            this.labelAU_State.TabIndex = 105;
            this.labelAU_State.Text = "Total AU";
            this.labelAU_State.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonCalc
            // 
            this.buttonCalc.BackColor = System.Drawing.SystemColors.Highlight;
            this.buttonCalc.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCalc.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.buttonCalc.Location = new System.Drawing.Point(472, 65);
            this.buttonCalc.Name = "buttonCalc";
            this.buttonCalc.Size = new System.Drawing.Size(75, 28);
            this.buttonCalc.TabIndex = 104;
            this.buttonCalc.Text = "Calc";
            this.toolTip1.SetToolTip(this.buttonCalc, "Calculate the daily production");
            this.buttonCalc.UseVisualStyleBackColor = false;
            this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(426, 37);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(87, 16);
            this.label13.TabIndex = 102;
            this.label13.Text = "tons/day";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelHerdTotal
            // 
            this.labelHerdTotal.BackColor = System.Drawing.SystemColors.Highlight;
            this.labelHerdTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelHerdTotal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHerdTotal.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelHerdTotal.Location = new System.Drawing.Point(426, 9);
            this.labelHerdTotal.Name = "labelHerdTotal";
            this.labelHerdTotal.Size = new System.Drawing.Size(87, 27);
            this.labelHerdTotal.TabIndex = 101;
            this.labelHerdTotal.Text = "N/A";
            this.labelHerdTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(219, 14);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(204, 16);
            this.label14.TabIndex = 103;
            this.label14.Text = "Total daily production (all animals)";
            this.label14.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panelGrazingHerdHeader
            // 
            this.panelGrazingHerdHeader.Controls.Add(this.buttonGrazingEstimator);
            this.panelGrazingHerdHeader.Controls.Add(this.buttonDeleteAnimalType);
            this.panelGrazingHerdHeader.Controls.Add(this.buttonAddAnimalType);
            this.panelGrazingHerdHeader.Controls.Add(this.labelAnimalGroup);
            this.panelGrazingHerdHeader.Controls.Add(this.buttonAddHerd);
            this.panelGrazingHerdHeader.Controls.Add(this.comboBoxHerdName);
            this.panelGrazingHerdHeader.Controls.Add(this.buttonDeleteHerd);
            this.panelGrazingHerdHeader.Controls.Add(this.label22);
            this.panelGrazingHerdHeader.Controls.Add(this.label8);
            this.panelGrazingHerdHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGrazingHerdHeader.Location = new System.Drawing.Point(0, 0);
            this.panelGrazingHerdHeader.Name = "panelGrazingHerdHeader";
            this.panelGrazingHerdHeader.Size = new System.Drawing.Size(684, 138);
            this.panelGrazingHerdHeader.TabIndex = 0;
            // 
            // buttonGrazingEstimator
            // 
            this.buttonGrazingEstimator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonGrazingEstimator.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGrazingEstimator.Image = ((System.Drawing.Image)(resources.GetObject("buttonGrazingEstimator.Image")));
            this.buttonGrazingEstimator.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonGrazingEstimator.Location = new System.Drawing.Point(472, 105);
            this.buttonGrazingEstimator.Name = "buttonGrazingEstimator";
            this.buttonGrazingEstimator.Size = new System.Drawing.Size(114, 26);
            this.buttonGrazingEstimator.TabIndex = 107;
            this.buttonGrazingEstimator.Text = "Grazing Est";
            this.buttonGrazingEstimator.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.buttonGrazingEstimator, "Open the Grazing Estimator");
            this.buttonGrazingEstimator.UseVisualStyleBackColor = true;
            this.buttonGrazingEstimator.Click += new System.EventHandler(this.buttonGrazingEstimator_Click);
            // 
            // buttonDeleteAnimalType
            // 
            this.buttonDeleteAnimalType.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDeleteAnimalType.Image = ((System.Drawing.Image)(resources.GetObject("buttonDeleteAnimalType.Image")));
            this.buttonDeleteAnimalType.Location = new System.Drawing.Point(120, 105);
            this.buttonDeleteAnimalType.Name = "buttonDeleteAnimalType";
            this.buttonDeleteAnimalType.Size = new System.Drawing.Size(26, 26);
            this.buttonDeleteAnimalType.TabIndex = 106;
            this.toolTip1.SetToolTip(this.buttonDeleteAnimalType, "Delete selected animal type");
            this.buttonDeleteAnimalType.UseVisualStyleBackColor = true;
            this.buttonDeleteAnimalType.Click += new System.EventHandler(this.buttonDeleteAnimalType_Click);
            // 
            // buttonAddAnimalType
            // 
            this.buttonAddAnimalType.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAddAnimalType.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddAnimalType.Image")));
            this.buttonAddAnimalType.Location = new System.Drawing.Point(60, 105);
            this.buttonAddAnimalType.Name = "buttonAddAnimalType";
            this.buttonAddAnimalType.Size = new System.Drawing.Size(26, 26);
            this.buttonAddAnimalType.TabIndex = 105;
            this.toolTip1.SetToolTip(this.buttonAddAnimalType, "Add animal type");
            this.buttonAddAnimalType.UseVisualStyleBackColor = true;
            this.buttonAddAnimalType.Click += new System.EventHandler(this.buttonAddAnimalType_Click);
            // 
            // labelAnimalGroup
            // 
            this.labelAnimalGroup.BackColor = System.Drawing.SystemColors.Info;
            this.labelAnimalGroup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelAnimalGroup.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAnimalGroup.Location = new System.Drawing.Point(193, 67);
            this.labelAnimalGroup.Name = "labelAnimalGroup";
            this.labelAnimalGroup.Size = new System.Drawing.Size(249, 18);
            this.labelAnimalGroup.TabIndex = 104;
            // 
            // buttonAddHerd
            // 
            this.buttonAddHerd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAddHerd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddHerd.Image")));
            this.buttonAddHerd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAddHerd.Location = new System.Drawing.Point(193, 7);
            this.buttonAddHerd.Name = "buttonAddHerd";
            this.buttonAddHerd.Size = new System.Drawing.Size(100, 26);
            this.buttonAddHerd.TabIndex = 102;
            this.buttonAddHerd.Text = "Add herd";
            this.buttonAddHerd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.buttonAddHerd, "Add a new herd");
            this.buttonAddHerd.UseVisualStyleBackColor = true;
            this.buttonAddHerd.Click += new System.EventHandler(this.buttonAddHerd_Click);
            // 
            // comboBoxHerdName
            // 
            this.comboBoxHerdName.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxHerdName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHerdName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxHerdName.FormattingEnabled = true;
            this.comboBoxHerdName.Location = new System.Drawing.Point(193, 38);
            this.comboBoxHerdName.Name = "comboBoxHerdName";
            this.comboBoxHerdName.Size = new System.Drawing.Size(249, 24);
            this.comboBoxHerdName.TabIndex = 101;
            this.comboBoxHerdName.SelectionChangeCommitted += new System.EventHandler(this.comboBoxHerdName_SelectionChangeCommitted);
            // 
            // buttonDeleteHerd
            // 
            this.buttonDeleteHerd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDeleteHerd.Image = ((System.Drawing.Image)(resources.GetObject("buttonDeleteHerd.Image")));
            this.buttonDeleteHerd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDeleteHerd.Location = new System.Drawing.Point(342, 7);
            this.buttonDeleteHerd.Name = "buttonDeleteHerd";
            this.buttonDeleteHerd.Size = new System.Drawing.Size(100, 26);
            this.buttonDeleteHerd.TabIndex = 100;
            this.buttonDeleteHerd.Text = "Delete herd";
            this.buttonDeleteHerd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.buttonDeleteHerd, "Delete this herd");
            this.buttonDeleteHerd.UseVisualStyleBackColor = true;
            this.buttonDeleteHerd.Click += new System.EventHandler(this.buttonDeleteHerd_Click);
            // 
            // label22
            // 
            this.label22.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(39, 68);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(150, 18);
            this.label22.TabIndex = 103;
            this.label22.Text = "Animal group";
            this.label22.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(39, 41);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(150, 17);
            this.label8.TabIndex = 99;
            this.label8.Text = "Grazing/gleaning herd name";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // UserControlGrazingTab
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.panelGrazingHerds);
            this.Controls.Add(this.panelGrazingHerdsLeft);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UserControlGrazingTab";
            this.Size = new System.Drawing.Size(850, 475);
            this.Load += new System.EventHandler(this.UserControlGrazingTab_Load);
            this.VisibleChanged += new System.EventHandler(this.UserControlGrazingTab_VisibleChanged);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.UserControlGrazingTab_HelpRequested);
            this.panelGrazingHerds.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAnimals)).EndInit();
            this.panelGrazingHerdsFooter.ResumeLayout(false);
            this.panelGrazingHerdsFooter.PerformLayout();
            this.panelGrazingHerdHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelGrazingHerdsLeft;
        private System.Windows.Forms.Panel panelGrazingHerds;
        private System.Windows.Forms.DataGridView dataGridViewAnimals;
        private System.Windows.Forms.Panel panelGrazingHerdsFooter;
        private System.Windows.Forms.Button buttonCalc;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label labelHerdTotal;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel panelGrazingHerdHeader;
        private System.Windows.Forms.Button buttonGrazingEstimator;
        private System.Windows.Forms.Button buttonDeleteAnimalType;
        private System.Windows.Forms.Button buttonAddAnimalType;
        private System.Windows.Forms.Label labelAnimalGroup;
        private System.Windows.Forms.Button buttonAddHerd;
        private System.Windows.Forms.ComboBox comboBoxHerdName;
        private System.Windows.Forms.Button buttonDeleteHerd;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labelAUStateTotal;
        private System.Windows.Forms.Label labelAU_State;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonSavetoExcel;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnAnimalType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNumberOfAnimals;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDailyProduction;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTotalDailyProduction;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAU;
    }
}
