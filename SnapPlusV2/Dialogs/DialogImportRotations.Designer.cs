namespace SnapPlusV2.Dialogs
{
    partial class DialogImportRotations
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogImportRotations));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelImport = new System.Windows.Forms.Label();
            this.buttonImport = new System.Windows.Forms.Button();
            this.panelTop = new System.Windows.Forms.Panel();
            this.buttonEditMyName = new System.Windows.Forms.Button();
            this.buttonEditRotationName = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.labelSelect = new System.Windows.Forms.Label();
            this.textBoxNewName = new System.Windows.Forms.TextBox();
            this.comboBoxRotationNames = new System.Windows.Forms.ComboBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBoxheader = new System.Windows.Forms.TextBox();
            this.dataGridViewImport = new System.Windows.Forms.DataGridView();
            this.ColumnSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMySource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelBottom.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewImport)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.panel1);
            this.panelBottom.Controls.Add(this.labelImport);
            this.panelBottom.Controls.Add(this.buttonImport);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 478);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(520, 40);
            this.panelBottom.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(387, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(133, 40);
            this.panel1.TabIndex = 0;
            // 
            // buttonClose
            // 
            this.buttonClose.Font = new System.Drawing.Font("Arial", 9.75F);
            this.buttonClose.Location = new System.Drawing.Point(43, 5);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 20;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelImport
            // 
            this.labelImport.AutoSize = true;
            this.labelImport.Location = new System.Drawing.Point(128, 9);
            this.labelImport.Name = "labelImport";
            this.labelImport.Size = new System.Drawing.Size(116, 16);
            this.labelImport.TabIndex = 59;
            this.labelImport.Text = "0 records imported";
            // 
            // buttonImport
            // 
            this.buttonImport.Font = new System.Drawing.Font("Arial", 9.75F);
            this.buttonImport.Location = new System.Drawing.Point(14, 5);
            this.buttonImport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(108, 25);
            this.buttonImport.TabIndex = 10;
            this.buttonImport.Text = "Import";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.buttonEditMyName);
            this.panelTop.Controls.Add(this.buttonEditRotationName);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.labelSelect);
            this.panelTop.Controls.Add(this.textBoxNewName);
            this.panelTop.Controls.Add(this.comboBoxRotationNames);
            this.panelTop.Controls.Add(this.textBox1);
            this.panelTop.Controls.Add(this.textBoxheader);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(520, 205);
            this.panelTop.TabIndex = 1;
            // 
            // buttonEditMyName
            // 
            this.buttonEditMyName.Font = new System.Drawing.Font("Arial", 9F);
            this.buttonEditMyName.Image = ((System.Drawing.Image)(resources.GetObject("buttonEditMyName.Image")));
            this.buttonEditMyName.Location = new System.Drawing.Point(396, 166);
            this.buttonEditMyName.Name = "buttonEditMyName";
            this.buttonEditMyName.Size = new System.Drawing.Size(26, 26);
            this.buttonEditMyName.TabIndex = 11;
            this.buttonEditMyName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonEditMyName, "Edit the rotation name for your farm");
            this.buttonEditMyName.UseVisualStyleBackColor = true;
            this.buttonEditMyName.Click += new System.EventHandler(this.buttonEditName_Click);
            // 
            // buttonEditRotationName
            // 
            this.buttonEditRotationName.Font = new System.Drawing.Font("Arial", 9F);
            this.buttonEditRotationName.Image = ((System.Drawing.Image)(resources.GetObject("buttonEditRotationName.Image")));
            this.buttonEditRotationName.Location = new System.Drawing.Point(395, 105);
            this.buttonEditRotationName.Name = "buttonEditRotationName";
            this.buttonEditRotationName.Size = new System.Drawing.Size(26, 26);
            this.buttonEditRotationName.TabIndex = 10;
            this.buttonEditRotationName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonEditRotationName, "Edit the rotation name in the shared data file.");
            this.buttonEditRotationName.UseVisualStyleBackColor = true;
            this.buttonEditRotationName.Click += new System.EventHandler(this.buttonEditName_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(90, 149);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 15);
            this.label1.TabIndex = 9;
            this.label1.Text = "Import rotation or system as name";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSelect
            // 
            this.labelSelect.Location = new System.Drawing.Point(90, 89);
            this.labelSelect.Name = "labelSelect";
            this.labelSelect.Size = new System.Drawing.Size(300, 15);
            this.labelSelect.TabIndex = 8;
            this.labelSelect.Text = "Select rotation or system to import";
            this.labelSelect.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBoxNewName
            // 
            this.textBoxNewName.Font = new System.Drawing.Font("Arial", 10F);
            this.textBoxNewName.Location = new System.Drawing.Point(90, 167);
            this.textBoxNewName.Name = "textBoxNewName";
            this.textBoxNewName.ReadOnly = true;
            this.textBoxNewName.Size = new System.Drawing.Size(300, 23);
            this.textBoxNewName.TabIndex = 1;
            // 
            // comboBoxRotationNames
            // 
            this.comboBoxRotationNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRotationNames.FormattingEnabled = true;
            this.comboBoxRotationNames.Location = new System.Drawing.Point(90, 106);
            this.comboBoxRotationNames.Name = "comboBoxRotationNames";
            this.comboBoxRotationNames.Size = new System.Drawing.Size(300, 24);
            this.comboBoxRotationNames.TabIndex = 0;
            this.comboBoxRotationNames.SelectionChangeCommitted += new System.EventHandler(this.comboBoxRotationNames_SelectionChangeCommitted);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBox1.Font = new System.Drawing.Font("Arial", 11.25F);
            this.textBox1.Location = new System.Drawing.Point(0, 47);
            this.textBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(520, 30);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "Crops may be added to your farm selected crops list.";
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxheader
            // 
            this.textBoxheader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxheader.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxheader.Font = new System.Drawing.Font("Arial", 11.25F);
            this.textBoxheader.Location = new System.Drawing.Point(0, 0);
            this.textBoxheader.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxheader.Multiline = true;
            this.textBoxheader.Name = "textBoxheader";
            this.textBoxheader.ReadOnly = true;
            this.textBoxheader.Size = new System.Drawing.Size(520, 47);
            this.textBoxheader.TabIndex = 4;
            this.textBoxheader.Text = "The SnapPlus rotation and nutrient system import function requires that you match" +
    " the rotation or system Nutrient and Fertilizer sources with existing sources on" +
    " this farm. ";
            this.textBoxheader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // dataGridViewImport
            // 
            this.dataGridViewImport.AllowUserToAddRows = false;
            this.dataGridViewImport.AllowUserToDeleteRows = false;
            this.dataGridViewImport.AllowUserToResizeRows = false;
            this.dataGridViewImport.BackgroundColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.75F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImport.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewImport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewImport.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSource,
            this.ColumnMySource});
            this.dataGridViewImport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewImport.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewImport.Location = new System.Drawing.Point(0, 205);
            this.dataGridViewImport.Name = "dataGridViewImport";
            this.dataGridViewImport.RowHeadersVisible = false;
            this.dataGridViewImport.RowHeadersWidth = 30;
            this.dataGridViewImport.RowTemplate.Height = 24;
            this.dataGridViewImport.Size = new System.Drawing.Size(520, 273);
            this.dataGridViewImport.TabIndex = 2;
            this.dataGridViewImport.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewImport_CellValueChanged);
            this.dataGridViewImport.Enter += new System.EventHandler(this.dataGridViewImport_Enter);
            // 
            // ColumnSource
            // 
            this.ColumnSource.DataPropertyName = "sourceName";
            this.ColumnSource.HeaderText = "Rotation/System Source";
            this.ColumnSource.Name = "ColumnSource";
            this.ColumnSource.Width = 250;
            // 
            // ColumnMySource
            // 
            this.ColumnMySource.HeaderText = "Farm Source";
            this.ColumnMySource.Name = "ColumnMySource";
            this.ColumnMySource.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnMySource.Width = 250;
            // 
            // DialogImportRotations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 518);
            this.Controls.Add(this.dataGridViewImport);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogImportRotations";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Rotations and Nutrient Systems";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogImportRotations_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogImportRotations_HelpRequested);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewImport)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelImport;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.TextBox textBoxheader;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelSelect;
        private System.Windows.Forms.TextBox textBoxNewName;
        private System.Windows.Forms.ComboBox comboBoxRotationNames;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.DataGridView dataGridViewImport;
        private System.Windows.Forms.Button buttonEditMyName;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonEditRotationName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMySource;
    }
}
