namespace SnapPlusV2.Dialogs
{
    partial class DialogImportSoilTest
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogImportSoilTest));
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelTop = new System.Windows.Forms.Panel();
            this.buttonValidateData = new System.Windows.Forms.Button();
            this.checkBoxFieldsDeselect = new System.Windows.Forms.CheckBox();
            this.labelExcel = new System.Windows.Forms.Label();
            this.labelDataPreview = new System.Windows.Forms.Label();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.textBoxheader = new System.Windows.Forms.TextBox();
            this.buttonSelectFile = new System.Windows.Forms.Button();
            this.textBoxSelectedFile = new System.Windows.Forms.TextBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.panelBottomRight = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelImport = new System.Windows.Forms.Label();
            this.buttonImport = new System.Windows.Forms.Button();
            this.checkBoxOverwrite = new System.Windows.Forms.CheckBox();
            this.dataGridViewImport = new System.Windows.Forms.DataGridView();
            this.ColumnLabName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLabNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSampleDate = new SnapPlus.UI.CustomColumn.CalendarColumn();
            this.ColumnFarmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFSAFarm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFieldName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSizeAcres = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPlowDepth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSampleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnK = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBPH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnZN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCEC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelBottomRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewImport)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.buttonValidateData);
            this.panelTop.Controls.Add(this.checkBoxFieldsDeselect);
            this.panelTop.Controls.Add(this.labelExcel);
            this.panelTop.Controls.Add(this.labelDataPreview);
            this.panelTop.Controls.Add(this.buttonDelete);
            this.panelTop.Controls.Add(this.buttonAdd);
            this.panelTop.Controls.Add(this.textBoxheader);
            this.panelTop.Controls.Add(this.buttonSelectFile);
            this.panelTop.Controls.Add(this.textBoxSelectedFile);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(954, 163);
            this.panelTop.TabIndex = 0;
            this.panelTop.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.dataGridViewImport_HelpRequested);
            // 
            // buttonValidateData
            // 
            this.buttonValidateData.Image = ((System.Drawing.Image)(resources.GetObject("buttonValidateData.Image")));
            this.buttonValidateData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonValidateData.Location = new System.Drawing.Point(300, 132);
            this.buttonValidateData.Name = "buttonValidateData";
            this.buttonValidateData.Size = new System.Drawing.Size(105, 26);
            this.buttonValidateData.TabIndex = 4;
            this.buttonValidateData.Text = "Show Errors";
            this.buttonValidateData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.buttonValidateData, "Check for and show errors");
            this.buttonValidateData.UseVisualStyleBackColor = true;
            this.buttonValidateData.Click += new System.EventHandler(this.buttonValidateData_Click);
            // 
            // checkBoxFieldsDeselect
            // 
            this.checkBoxFieldsDeselect.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxFieldsDeselect.AutoCheck = false;
            this.checkBoxFieldsDeselect.AutoSize = true;
            this.checkBoxFieldsDeselect.Checked = true;
            this.checkBoxFieldsDeselect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFieldsDeselect.Location = new System.Drawing.Point(17, 142);
            this.checkBoxFieldsDeselect.MinimumSize = new System.Drawing.Size(19, 17);
            this.checkBoxFieldsDeselect.Name = "checkBoxFieldsDeselect";
            this.checkBoxFieldsDeselect.Size = new System.Drawing.Size(19, 17);
            this.checkBoxFieldsDeselect.TabIndex = 3;
            this.toolTip1.SetToolTip(this.checkBoxFieldsDeselect, "Unselect all cells");
            this.checkBoxFieldsDeselect.UseVisualStyleBackColor = true;
            this.checkBoxFieldsDeselect.Visible = false;
            this.checkBoxFieldsDeselect.Click += new System.EventHandler(this.checkBoxFieldsDeselect_CheckedChanged);
            // 
            // labelExcel
            // 
            this.labelExcel.AutoSize = true;
            this.labelExcel.Location = new System.Drawing.Point(585, 146);
            this.labelExcel.Name = "labelExcel";
            this.labelExcel.Size = new System.Drawing.Size(76, 16);
            this.labelExcel.TabIndex = 7;
            this.labelExcel.Text = "Excel found";
            // 
            // labelDataPreview
            // 
            this.labelDataPreview.AutoSize = true;
            this.labelDataPreview.Location = new System.Drawing.Point(43, 110);
            this.labelDataPreview.Name = "labelDataPreview";
            this.labelDataPreview.Size = new System.Drawing.Size(454, 16);
            this.labelDataPreview.TabIndex = 2;
            this.labelDataPreview.Text = "Right-click on column headers for single or multi-cell editing of selected cells.";
            // 
            // buttonDelete
            // 
            this.buttonDelete.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.Location = new System.Drawing.Point(120, 132);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(26, 26);
            this.buttonDelete.TabIndex = 3;
            this.toolTip1.SetToolTip(this.buttonDelete, "Delete the current record");
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.Location = new System.Drawing.Point(60, 132);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(26, 26);
            this.buttonAdd.TabIndex = 2;
            this.toolTip1.SetToolTip(this.buttonAdd, "Add a new record");
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // textBoxheader
            // 
            this.textBoxheader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxheader.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxheader.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxheader.Location = new System.Drawing.Point(0, 0);
            this.textBoxheader.Multiline = true;
            this.textBoxheader.Name = "textBoxheader";
            this.textBoxheader.ReadOnly = true;
            this.textBoxheader.Size = new System.Drawing.Size(954, 45);
            this.textBoxheader.TabIndex = 4;
            this.textBoxheader.TabStop = false;
            this.textBoxheader.Text = "The SnapPlus import function assumes that the import file has data from only one farm, and that farm is the current farm in SnapPlus. Multiple fields per import file is OK.";
            this.textBoxheader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonSelectFile
            // 
            this.buttonSelectFile.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSelectFile.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectFile.Image")));
            this.buttonSelectFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSelectFile.Location = new System.Drawing.Point(657, 65);
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Size = new System.Drawing.Size(165, 26);
            this.buttonSelectFile.TabIndex = 0;
            this.buttonSelectFile.Text = "Select File To Import";
            this.buttonSelectFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSelectFile.UseVisualStyleBackColor = true;
            this.buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            // 
            // textBoxSelectedFile
            // 
            this.textBoxSelectedFile.Location = new System.Drawing.Point(38, 68);
            this.textBoxSelectedFile.Name = "textBoxSelectedFile";
            this.textBoxSelectedFile.ReadOnly = true;
            this.textBoxSelectedFile.Size = new System.Drawing.Size(611, 22);
            this.textBoxSelectedFile.TabIndex = 1;
            this.textBoxSelectedFile.TabStop = false;
            this.textBoxSelectedFile.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.dataGridViewImport_HelpRequested);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonSave);
            this.panelBottom.Controls.Add(this.panelBottomRight);
            this.panelBottom.Controls.Add(this.labelImport);
            this.panelBottom.Controls.Add(this.buttonImport);
            this.panelBottom.Controls.Add(this.checkBoxOverwrite);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 522);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(954, 40);
            this.panelBottom.TabIndex = 1;
            // 
            // buttonSave
            // 
            this.buttonSave.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(550, 5);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(120, 26);
            this.buttonSave.TabIndex = 29;
            this.buttonSave.Text = "Save to Excel";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // panelBottomRight
            // 
            this.panelBottomRight.Controls.Add(this.buttonClose);
            this.panelBottomRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelBottomRight.Location = new System.Drawing.Point(793, 0);
            this.panelBottomRight.Name = "panelBottomRight";
            this.panelBottomRight.Size = new System.Drawing.Size(161, 40);
            this.panelBottomRight.TabIndex = 3;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Location = new System.Drawing.Point(58, 5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(87, 26);
            this.buttonClose.TabIndex = 20;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // labelImport
            // 
            this.labelImport.AutoSize = true;
            this.labelImport.Location = new System.Drawing.Point(349, 9);
            this.labelImport.Name = "labelImport";
            this.labelImport.Size = new System.Drawing.Size(116, 16);
            this.labelImport.TabIndex = 3;
            this.labelImport.Text = "0 records imported";
            // 
            // buttonImport
            // 
            this.buttonImport.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonImport.Location = new System.Drawing.Point(203, 5);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(140, 26);
            this.buttonImport.TabIndex = 10;
            this.buttonImport.Text = "Import To SnapPlus";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // checkBoxOverwrite
            // 
            this.checkBoxOverwrite.AutoSize = true;
            this.checkBoxOverwrite.Location = new System.Drawing.Point(38, 8);
            this.checkBoxOverwrite.Name = "checkBoxOverwrite";
            this.checkBoxOverwrite.Size = new System.Drawing.Size(158, 20);
            this.checkBoxOverwrite.TabIndex = 9;
            this.checkBoxOverwrite.Text = "Overwrite existing data";
            this.checkBoxOverwrite.UseVisualStyleBackColor = true;
            // 
            // dataGridViewImport
            // 
            this.dataGridViewImport.AllowUserToAddRows = false;
            this.dataGridViewImport.AllowUserToDeleteRows = false;
            this.dataGridViewImport.AllowUserToResizeRows = false;
            this.dataGridViewImport.BackgroundColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImport.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewImport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewImport.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnLabName,
            this.ColumnLabNumber,
            this.ColumnSampleDate,
            this.ColumnFarmName,
            this.ColumnFSAFarm,
            this.ColumnFieldName,
            this.ColumnSizeAcres,
            this.ColumnPlowDepth,
            this.ColumnSampleName,
            this.ColumnPH,
            this.ColumnOM,
            this.ColumnP,
            this.ColumnK,
            this.ColumnBPH,
            this.ColumnCA,
            this.ColumnMG,
            this.ColumnB,
            this.ColumnMN,
            this.ColumnZN,
            this.ColumnS,
            this.ColumnCEC,
            this.ColumnCU,
            this.ColumnFE});
            this.dataGridViewImport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewImport.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewImport.Location = new System.Drawing.Point(0, 163);
            this.dataGridViewImport.Name = "dataGridViewImport";
            this.dataGridViewImport.RowHeadersWidth = 30;
            this.dataGridViewImport.Size = new System.Drawing.Size(954, 359);
            this.dataGridViewImport.TabIndex = 5;
            this.dataGridViewImport.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewImport_CellClick);
            this.dataGridViewImport.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewImport_CellEndEdit);
            this.dataGridViewImport.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewImport_CellEnter);
            this.dataGridViewImport.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewImport_CellEndEdit);
            this.dataGridViewImport.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewImport_CellValidating);
            this.dataGridViewImport.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewImport_CellValueChanged);
            this.dataGridViewImport.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewImport_ColumnHeaderMouseClick);
            this.dataGridViewImport.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewImport_DataError);
            this.dataGridViewImport.Click += new System.EventHandler(this.dataGridViewImport_Click);
            this.dataGridViewImport.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.dataGridViewImport_HelpRequested);
            this.dataGridViewImport.Leave += new System.EventHandler(this.dataGridViewImport_Leave);
            // 
            // ColumnLabName
            // 
            this.ColumnLabName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnLabName.DataPropertyName = "LabName";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColumnLabName.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColumnLabName.HeaderText = "Lab Name";
            this.ColumnLabName.Name = "ColumnLabName";
            this.ColumnLabName.Width = 60;
            // 
            // ColumnLabNumber
            // 
            this.ColumnLabNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnLabNumber.DataPropertyName = "LabNum";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColumnLabNumber.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnLabNumber.HeaderText = "Lab Number";
            this.ColumnLabNumber.Name = "ColumnLabNumber";
            this.ColumnLabNumber.Width = 40;
            // 
            // ColumnSampleDate
            // 
            this.ColumnSampleDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnSampleDate.DataPropertyName = "SampleDate";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnSampleDate.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColumnSampleDate.HeaderText = "Sample Date";
            this.ColumnSampleDate.Name = "ColumnSampleDate";
            this.ColumnSampleDate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnSampleDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnSampleDate.Width = 80;
            // 
            // ColumnFarmName
            // 
            this.ColumnFarmName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnFarmName.DataPropertyName = "FarmName";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColumnFarmName.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColumnFarmName.HeaderText = "Farm Name";
            this.ColumnFarmName.Name = "ColumnFarmName";
            this.ColumnFarmName.Width = 60;
            // 
            // ColumnFSAFarm
            // 
            this.ColumnFSAFarm.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnFSAFarm.DataPropertyName = "FsaFarm";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColumnFSAFarm.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColumnFSAFarm.HeaderText = "FSA Farm";
            this.ColumnFSAFarm.Name = "ColumnFSAFarm";
            this.ColumnFSAFarm.Visible = false;
            this.ColumnFSAFarm.Width = 50;
            // 
            // ColumnFieldName
            // 
            this.ColumnFieldName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnFieldName.DataPropertyName = "FieldName";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColumnFieldName.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColumnFieldName.HeaderText = "Field Name";
            this.ColumnFieldName.Name = "ColumnFieldName";
            this.ColumnFieldName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnFieldName.Width = 50;
            // 
            // ColumnSizeAcres
            // 
            this.ColumnSizeAcres.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnSizeAcres.DataPropertyName = "SizeAcres";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "F2";
            this.ColumnSizeAcres.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColumnSizeAcres.HeaderText = "Size (acres)";
            this.ColumnSizeAcres.Name = "ColumnSizeAcres";
            this.ColumnSizeAcres.Width = 50;
            // 
            // ColumnPlowDepth
            // 
            this.ColumnPlowDepth.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnPlowDepth.DataPropertyName = "PlowDepth";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.Format = "#0.#";
            this.ColumnPlowDepth.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColumnPlowDepth.HeaderText = "Plow Depth (inches)";
            this.ColumnPlowDepth.Name = "ColumnPlowDepth";
            this.ColumnPlowDepth.Width = 50;
            // 
            // ColumnSampleName
            // 
            this.ColumnSampleName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnSampleName.DataPropertyName = "SampleName";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnSampleName.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColumnSampleName.HeaderText = "Sample Name";
            this.ColumnSampleName.Name = "ColumnSampleName";
            this.ColumnSampleName.Width = 60;
            // 
            // ColumnPH
            // 
            this.ColumnPH.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnPH.DataPropertyName = "pH";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "F1";
            this.ColumnPH.DefaultCellStyle = dataGridViewCellStyle11;
            this.ColumnPH.HeaderText = "pH";
            this.ColumnPH.Name = "ColumnPH";
            this.ColumnPH.Width = 40;
            // 
            // ColumnOM
            // 
            this.ColumnOM.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnOM.DataPropertyName = "OM";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "F1";
            this.ColumnOM.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColumnOM.HeaderText = "OM";
            this.ColumnOM.Name = "ColumnOM";
            this.ColumnOM.Width = 40;
            // 
            // ColumnP
            // 
            this.ColumnP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnP.DataPropertyName = "P";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "N0";
            this.ColumnP.DefaultCellStyle = dataGridViewCellStyle13;
            this.ColumnP.HeaderText = "P";
            this.ColumnP.Name = "ColumnP";
            this.ColumnP.Width = 40;
            // 
            // ColumnK
            // 
            this.ColumnK.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnK.DataPropertyName = "K";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.Format = "N0";
            this.ColumnK.DefaultCellStyle = dataGridViewCellStyle14;
            this.ColumnK.HeaderText = "K";
            this.ColumnK.Name = "ColumnK";
            this.ColumnK.Width = 40;
            // 
            // ColumnBPH
            // 
            this.ColumnBPH.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnBPH.DataPropertyName = "BpH";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Format = "F1";
            this.ColumnBPH.DefaultCellStyle = dataGridViewCellStyle15;
            this.ColumnBPH.HeaderText = "BpH";
            this.ColumnBPH.Name = "ColumnBPH";
            this.ColumnBPH.Width = 40;
            // 
            // ColumnCA
            // 
            this.ColumnCA.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnCA.DataPropertyName = "Ca";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Format = "F1";
            this.ColumnCA.DefaultCellStyle = dataGridViewCellStyle16;
            this.ColumnCA.HeaderText = "Ca";
            this.ColumnCA.Name = "ColumnCA";
            this.ColumnCA.Width = 30;
            // 
            // ColumnMG
            // 
            this.ColumnMG.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnMG.DataPropertyName = "Mg";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Format = "F1";
            this.ColumnMG.DefaultCellStyle = dataGridViewCellStyle17;
            this.ColumnMG.HeaderText = "Mg";
            this.ColumnMG.Name = "ColumnMG";
            this.ColumnMG.Width = 30;
            // 
            // ColumnB
            // 
            this.ColumnB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnB.DataPropertyName = "B";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.Format = "F1";
            this.ColumnB.DefaultCellStyle = dataGridViewCellStyle18;
            this.ColumnB.HeaderText = "B";
            this.ColumnB.Name = "ColumnB";
            this.ColumnB.Width = 30;
            // 
            // ColumnMN
            // 
            this.ColumnMN.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnMN.DataPropertyName = "Mn";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle19.Format = "F1";
            this.ColumnMN.DefaultCellStyle = dataGridViewCellStyle19;
            this.ColumnMN.HeaderText = "Mn";
            this.ColumnMN.Name = "ColumnMN";
            this.ColumnMN.Width = 30;
            // 
            // ColumnZN
            // 
            this.ColumnZN.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnZN.DataPropertyName = "Zn";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle20.Format = "F1";
            this.ColumnZN.DefaultCellStyle = dataGridViewCellStyle20;
            this.ColumnZN.HeaderText = "Zn";
            this.ColumnZN.Name = "ColumnZN";
            this.ColumnZN.Width = 30;
            // 
            // ColumnS
            // 
            this.ColumnS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnS.DataPropertyName = "S";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.Format = "F1";
            this.ColumnS.DefaultCellStyle = dataGridViewCellStyle21;
            this.ColumnS.HeaderText = "S";
            this.ColumnS.Name = "ColumnS";
            this.ColumnS.Width = 30;
            // 
            // ColumnCEC
            // 
            this.ColumnCEC.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnCEC.DataPropertyName = "CEC";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle22.Format = "F1";
            this.ColumnCEC.DefaultCellStyle = dataGridViewCellStyle22;
            this.ColumnCEC.HeaderText = "CEC";
            this.ColumnCEC.Name = "ColumnCEC";
            this.ColumnCEC.Width = 35;
            // 
            // ColumnCU
            // 
            this.ColumnCU.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnCU.DataPropertyName = "Cu";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle23.Format = "F1";
            this.ColumnCU.DefaultCellStyle = dataGridViewCellStyle23;
            this.ColumnCU.HeaderText = "Cu";
            this.ColumnCU.Name = "ColumnCU";
            this.ColumnCU.Visible = false;
            this.ColumnCU.Width = 30;
            // 
            // ColumnFE
            // 
            this.ColumnFE.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnFE.DataPropertyName = "Fe";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle24.Format = "F1";
            this.ColumnFE.DefaultCellStyle = dataGridViewCellStyle24;
            this.ColumnFE.HeaderText = "Fe";
            this.ColumnFE.Name = "ColumnFE";
            this.ColumnFE.Visible = false;
            this.ColumnFE.Width = 25;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Excel Files (*.csv,*.xls,*.xlsx)|*.csv;*.xls;*.xlsx|CSV Files (*.csv)|*.csv|All Files (*.*)|*.*";
            this.openFileDialog1.RestoreDirectory = true;
            this.openFileDialog1.Title = "Select Soil Test Import File";
            // 
            // DialogImportSoilTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(954, 562);
            this.Controls.Add(this.dataGridViewImport);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpButton = true;
            this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 531);
            this.Name = "DialogImportSoilTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Soil Test";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogImportSoilTest_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogImportSoilTest_FormClosing);
            this.Load += new System.EventHandler(this.DialogImportSoilTest_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelBottomRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewImport)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Button buttonSelectFile;
        private System.Windows.Forms.TextBox textBoxSelectedFile;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.DataGridView dataGridViewImport;
        private System.Windows.Forms.CheckBox checkBoxOverwrite;
        private System.Windows.Forms.TextBox textBoxheader;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Label labelImport;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Panel panelBottomRight;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label labelDataPreview;
        private System.Windows.Forms.Label labelExcel;
        private System.Windows.Forms.CheckBox checkBoxFieldsDeselect;
        private System.Windows.Forms.Button buttonValidateData;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLabName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLabNumber;
        private SnapPlus.UI.CustomColumn.CalendarColumn ColumnSampleDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFarmName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFSAFarm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFieldName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSizeAcres;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPlowDepth;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSampleName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPH;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOM;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnP;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnK;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBPH;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCA;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMG;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnB;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMN;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnZN;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnS;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCEC;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCU;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFE;
    }
}
