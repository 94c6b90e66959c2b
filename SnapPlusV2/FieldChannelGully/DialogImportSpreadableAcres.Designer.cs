namespace SnapPlusV2.FieldChannelGully
{
    partial class DialogImportSpreadableAcres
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogImportSpreadableAcres));
            this.dataGridViewImport = new System.Windows.Forms.DataGridView();
            this.FieldNameAlphaNumeric = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FieldName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalAcres = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CroppingAcres = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ManureSpreadable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ManureProhibited = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ManureSpreadable25ft = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ManureProhibited25ft = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ManureSpreadable100ft = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ManureProhibited100ft = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WinterSpreadable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.panelBottomRight = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelImport = new System.Windows.Forms.Label();
            this.buttonImport = new System.Windows.Forms.Button();
            this.checkBoxOverwrite = new System.Windows.Forms.CheckBox();
            this.panelTop = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.labelNote = new System.Windows.Forms.Label();
            this.buttonImportSpreadable = new System.Windows.Forms.Button();
            this.buttonValidateData = new System.Windows.Forms.Button();
            this.checkBoxFieldsDeselect = new System.Windows.Forms.CheckBox();
            this.labelDataPreview = new System.Windows.Forms.Label();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.textBoxheader = new System.Windows.Forms.TextBox();
            this.buttonSelectFile = new System.Windows.Forms.Button();
            this.textBoxSelectedFile = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewImport)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelBottomRight.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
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
            this.FieldNameAlphaNumeric,
            this.FieldName,
            this.TotalAcres,
            this.CroppingAcres,
            this.ManureSpreadable,
            this.ManureProhibited,
            this.ManureSpreadable25ft,
            this.ManureProhibited25ft,
            this.ManureSpreadable100ft,
            this.ManureProhibited100ft,
            this.WinterSpreadable});
            this.dataGridViewImport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewImport.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewImport.Location = new System.Drawing.Point(0, 250);
            this.dataGridViewImport.Name = "dataGridViewImport";
            this.dataGridViewImport.RowHeadersWidth = 30;
            this.dataGridViewImport.Size = new System.Drawing.Size(933, 331);
            this.dataGridViewImport.TabIndex = 6;
            this.dataGridViewImport.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewImport_CellClick);
            this.dataGridViewImport.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewImport_CellValidating);
            this.dataGridViewImport.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewImport_CellValueChanged);
            this.dataGridViewImport.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewImport_ColumnHeaderMouseClick);
            // 
            // FieldNameAlphaNumeric
            // 
            this.FieldNameAlphaNumeric.DataPropertyName = "FieldNameAlphaNumeric";
            this.FieldNameAlphaNumeric.HeaderText = "FieldNameAlphaNumeric";
            this.FieldNameAlphaNumeric.Name = "FieldNameAlphaNumeric";
            this.FieldNameAlphaNumeric.ReadOnly = true;
            this.FieldNameAlphaNumeric.Visible = false;
            // 
            // FieldName
            // 
            this.FieldName.DataPropertyName = "FieldName";
            this.FieldName.HeaderText = "Field name";
            this.FieldName.Name = "FieldName";
            this.FieldName.ReadOnly = true;
            this.FieldName.Width = 80;
            // 
            // TotalAcres
            // 
            this.TotalAcres.DataPropertyName = "TotalAcres";
            this.TotalAcres.HeaderText = "Total acres";
            this.TotalAcres.Name = "TotalAcres";
            this.TotalAcres.ReadOnly = true;
            this.TotalAcres.Width = 80;
            // 
            // CroppingAcres
            // 
            this.CroppingAcres.DataPropertyName = "CroppingAcres";
            this.CroppingAcres.HeaderText = "Cropping acres";
            this.CroppingAcres.Name = "CroppingAcres";
            this.CroppingAcres.ReadOnly = true;
            this.CroppingAcres.Width = 120;
            // 
            // ManureSpreadable
            // 
            this.ManureSpreadable.DataPropertyName = "SpreadableAcres";
            this.ManureSpreadable.HeaderText = "Manure Spreadable";
            this.ManureSpreadable.Name = "ManureSpreadable";
            // 
            // ManureProhibited
            // 
            this.ManureProhibited.DataPropertyName = "ProhibitedAcres";
            this.ManureProhibited.HeaderText = "Manure Prohibited";
            this.ManureProhibited.Name = "ManureProhibited";
            // 
            // ManureSpreadable25ft
            // 
            this.ManureSpreadable25ft.DataPropertyName = "SpreadableAcres25ft";
            this.ManureSpreadable25ft.HeaderText = "Manure spreadable 25 ft";
            this.ManureSpreadable25ft.Name = "ManureSpreadable25ft";
            this.ManureSpreadable25ft.ReadOnly = true;
            this.ManureSpreadable25ft.Width = 80;
            // 
            // ManureProhibited25ft
            // 
            this.ManureProhibited25ft.DataPropertyName = "ProhibitedAcres25ft";
            this.ManureProhibited25ft.HeaderText = "Manure prohibited 25 ft";
            this.ManureProhibited25ft.Name = "ManureProhibited25ft";
            this.ManureProhibited25ft.ReadOnly = true;
            this.ManureProhibited25ft.Width = 80;
            // 
            // ManureSpreadable100ft
            // 
            this.ManureSpreadable100ft.DataPropertyName = "SpreadableAcres100ft";
            this.ManureSpreadable100ft.HeaderText = "Manure spreadable 100 ft";
            this.ManureSpreadable100ft.Name = "ManureSpreadable100ft";
            this.ManureSpreadable100ft.ReadOnly = true;
            this.ManureSpreadable100ft.Width = 120;
            // 
            // ManureProhibited100ft
            // 
            this.ManureProhibited100ft.DataPropertyName = "ProhibitedAcres100ft";
            this.ManureProhibited100ft.HeaderText = "Manure prohibited 100 ft";
            this.ManureProhibited100ft.Name = "ManureProhibited100ft";
            this.ManureProhibited100ft.ReadOnly = true;
            this.ManureProhibited100ft.Width = 80;
            // 
            // WinterSpreadable
            // 
            this.WinterSpreadable.DataPropertyName = "WinterSpreadableAcres";
            this.WinterSpreadable.HeaderText = "Winter Spreadable";
            this.WinterSpreadable.Name = "WinterSpreadable";
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonSave);
            this.panelBottom.Controls.Add(this.panelBottomRight);
            this.panelBottom.Controls.Add(this.labelImport);
            this.panelBottom.Controls.Add(this.buttonImport);
            this.panelBottom.Controls.Add(this.checkBoxOverwrite);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 581);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(933, 40);
            this.panelBottom.TabIndex = 7;
            // 
            // buttonSave
            // 
            this.buttonSave.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(550, 5);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(120, 26);
            this.buttonSave.TabIndex = 10;
            this.buttonSave.Text = "Save to Excel";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // panelBottomRight
            // 
            this.panelBottomRight.Controls.Add(this.buttonClose);
            this.panelBottomRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelBottomRight.Location = new System.Drawing.Point(772, 0);
            this.panelBottomRight.Name = "panelBottomRight";
            this.panelBottomRight.Size = new System.Drawing.Size(161, 40);
            this.panelBottomRight.TabIndex = 3;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
            this.buttonImport.TabIndex = 9;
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
            this.checkBoxOverwrite.TabIndex = 8;
            this.checkBoxOverwrite.Text = "Overwrite existing data";
            this.checkBoxOverwrite.UseVisualStyleBackColor = true;
            this.checkBoxOverwrite.Visible = false;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.labelNote);
            this.panelTop.Controls.Add(this.buttonImportSpreadable);
            this.panelTop.Controls.Add(this.buttonValidateData);
            this.panelTop.Controls.Add(this.checkBoxFieldsDeselect);
            this.panelTop.Controls.Add(this.labelDataPreview);
            this.panelTop.Controls.Add(this.buttonDelete);
            this.panelTop.Controls.Add(this.buttonAdd);
            this.panelTop.Controls.Add(this.textBoxheader);
            this.panelTop.Controls.Add(this.buttonSelectFile);
            this.panelTop.Controls.Add(this.textBoxSelectedFile);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(933, 250);
            this.panelTop.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Magenta;
            this.label1.Location = new System.Drawing.Point(212, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(546, 47);
            this.label1.TabIndex = 9;
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNote
            // 
            this.labelNote.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelNote.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNote.ForeColor = System.Drawing.Color.Magenta;
            this.labelNote.Location = new System.Drawing.Point(0, 44);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(933, 47);
            this.labelNote.TabIndex = 8;
            this.labelNote.Text = resources.GetString("labelNote.Text");
            this.labelNote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonImportSpreadable
            // 
            this.buttonImportSpreadable.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonImportSpreadable.Location = new System.Drawing.Point(657, 184);
            this.buttonImportSpreadable.Name = "buttonImportSpreadable";
            this.buttonImportSpreadable.Size = new System.Drawing.Size(165, 26);
            this.buttonImportSpreadable.TabIndex = 2;
            this.buttonImportSpreadable.Text = "Get spreadabe acres";
            this.buttonImportSpreadable.UseVisualStyleBackColor = true;
            this.buttonImportSpreadable.Click += new System.EventHandler(this.buttonImportFromSpreadableAcres_Click);
            // 
            // buttonValidateData
            // 
            this.buttonValidateData.Image = ((System.Drawing.Image)(resources.GetObject("buttonValidateData.Image")));
            this.buttonValidateData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonValidateData.Location = new System.Drawing.Point(300, 219);
            this.buttonValidateData.Name = "buttonValidateData";
            this.buttonValidateData.Size = new System.Drawing.Size(105, 26);
            this.buttonValidateData.TabIndex = 5;
            this.buttonValidateData.Text = "Show Errors";
            this.buttonValidateData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.checkBoxFieldsDeselect.Location = new System.Drawing.Point(17, 229);
            this.checkBoxFieldsDeselect.MinimumSize = new System.Drawing.Size(19, 17);
            this.checkBoxFieldsDeselect.Name = "checkBoxFieldsDeselect";
            this.checkBoxFieldsDeselect.Size = new System.Drawing.Size(19, 17);
            this.checkBoxFieldsDeselect.TabIndex = 7;
            this.checkBoxFieldsDeselect.UseVisualStyleBackColor = true;
            this.checkBoxFieldsDeselect.Visible = false;
            // 
            // labelDataPreview
            // 
            this.labelDataPreview.AutoSize = true;
            this.labelDataPreview.Location = new System.Drawing.Point(43, 197);
            this.labelDataPreview.Name = "labelDataPreview";
            this.labelDataPreview.Size = new System.Drawing.Size(454, 16);
            this.labelDataPreview.TabIndex = 2;
            this.labelDataPreview.Text = "Right-click on column headers for single or multi-cell editing of selected cells.";
            this.labelDataPreview.Visible = false;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.Location = new System.Drawing.Point(120, 219);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(26, 26);
            this.buttonDelete.TabIndex = 4;
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.Location = new System.Drawing.Point(60, 219);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(26, 26);
            this.buttonAdd.TabIndex = 3;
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
            this.textBoxheader.Size = new System.Drawing.Size(933, 44);
            this.textBoxheader.TabIndex = 4;
            this.textBoxheader.TabStop = false;
            this.textBoxheader.Text = resources.GetString("textBoxheader.Text");
            this.textBoxheader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonSelectFile
            // 
            this.buttonSelectFile.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSelectFile.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectFile.Image")));
            this.buttonSelectFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSelectFile.Location = new System.Drawing.Point(657, 152);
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
            this.textBoxSelectedFile.Location = new System.Drawing.Point(38, 155);
            this.textBoxSelectedFile.Name = "textBoxSelectedFile";
            this.textBoxSelectedFile.ReadOnly = true;
            this.textBoxSelectedFile.Size = new System.Drawing.Size(611, 22);
            this.textBoxSelectedFile.TabIndex = 1;
            this.textBoxSelectedFile.TabStop = false;
            // 
            // DialogImportSpreadableAcres
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 621);
            this.Controls.Add(this.dataGridViewImport);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogImportSpreadableAcres";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Spreadable Acres";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogImportSpreadableAcres_HelpButtonClicked);
            this.Load += new System.EventHandler(this.DialogImportSpreadableAcres_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewImport)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelBottomRight.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewImport;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Panel panelBottomRight;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelImport;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.CheckBox checkBoxOverwrite;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Button buttonImportSpreadable;
        private System.Windows.Forms.Button buttonValidateData;
        private System.Windows.Forms.CheckBox checkBoxFieldsDeselect;
        private System.Windows.Forms.Label labelDataPreview;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.TextBox textBoxheader;
        private System.Windows.Forms.Button buttonSelectFile;
        private System.Windows.Forms.TextBox textBoxSelectedFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn FieldNameAlphaNumeric;
        private System.Windows.Forms.DataGridViewTextBoxColumn FieldName;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalAcres;
        private System.Windows.Forms.DataGridViewTextBoxColumn CroppingAcres;
        private System.Windows.Forms.DataGridViewTextBoxColumn ManureSpreadable;
        private System.Windows.Forms.DataGridViewTextBoxColumn ManureProhibited;
        private System.Windows.Forms.DataGridViewTextBoxColumn ManureSpreadable25ft;
        private System.Windows.Forms.DataGridViewTextBoxColumn ManureProhibited25ft;
        private System.Windows.Forms.DataGridViewTextBoxColumn ManureSpreadable100ft;
        private System.Windows.Forms.DataGridViewTextBoxColumn ManureProhibited100ft;
        private System.Windows.Forms.DataGridViewTextBoxColumn WinterSpreadable;
        private System.Windows.Forms.Label labelNote;
        private System.Windows.Forms.Label label1;
    }
}
