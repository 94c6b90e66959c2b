namespace SnapPlusV2.CropRotations
{
    partial class AddCropStep3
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
            this.panelButtons = new System.Windows.Forms.Panel();
            this.labelDataPreview = new System.Windows.Forms.Label();
            this.checkBoxFieldsDeselect = new System.Windows.Forms.CheckBox();
            this.panelCaption = new System.Windows.Forms.Panel();
            this.labelCaption = new System.Windows.Forms.Label();
            this.labelCaptionStep = new System.Windows.Forms.Label();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.groupBoxRotationInfo = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dataGridViewA3 = new System.Windows.Forms.DataGridView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.FieldName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartYear = new SnapPlus.UI.CustomColumn.DataGridViewNumericUpDownColumn();
            this.YearInRotation = new SnapPlus.UI.CustomColumn.DataGridViewNumericUpDownColumn();
            this.NumberOfRotations = new SnapPlus.UI.CustomColumn.DataGridViewNumericUpDownColumn();
            this.SoilTestDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Contoured = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.FilterStrips = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.panelButtons.SuspendLayout();
            this.panelCaption.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.groupBoxRotationInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewA3)).BeginInit();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.labelDataPreview);
            this.panelButtons.Controls.Add(this.checkBoxFieldsDeselect);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Location = new System.Drawing.Point(0, 42);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(730, 40);
            this.panelButtons.TabIndex = 8;
            this.panelButtons.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.dataGridViewA3_HelpRequested);
            // 
            // labelDataPreview
            // 
            this.labelDataPreview.AutoSize = true;
            this.labelDataPreview.Location = new System.Drawing.Point(33, 21);
            this.labelDataPreview.Name = "labelDataPreview";
            this.labelDataPreview.Size = new System.Drawing.Size(469, 16);
            this.labelDataPreview.TabIndex = 38;
            this.labelDataPreview.Text = "Right-click on the column header for single or multi-cell editing of selected cells.";
            // 
            // checkBoxFieldsDeselect
            // 
            this.checkBoxFieldsDeselect.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxFieldsDeselect.AutoCheck = false;
            this.checkBoxFieldsDeselect.AutoSize = true;
            this.checkBoxFieldsDeselect.Checked = true;
            this.checkBoxFieldsDeselect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFieldsDeselect.Location = new System.Drawing.Point(7, 20);
            this.checkBoxFieldsDeselect.MinimumSize = new System.Drawing.Size(19, 17);
            this.checkBoxFieldsDeselect.Name = "checkBoxFieldsDeselect";
            this.checkBoxFieldsDeselect.Size = new System.Drawing.Size(19, 17);
            this.checkBoxFieldsDeselect.TabIndex = 37;
            this.toolTip1.SetToolTip(this.checkBoxFieldsDeselect, "Unselect all cells");
            this.checkBoxFieldsDeselect.UseVisualStyleBackColor = true;
            this.checkBoxFieldsDeselect.Visible = false;
            this.checkBoxFieldsDeselect.Click += new System.EventHandler(this.checkBoxFieldsDeselect_CheckedChanged);
            // 
            // panelCaption
            // 
            this.panelCaption.Controls.Add(this.labelCaption);
            this.panelCaption.Controls.Add(this.labelCaptionStep);
            this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCaption.Location = new System.Drawing.Point(0, 0);
            this.panelCaption.Name = "panelCaption";
            this.panelCaption.Size = new System.Drawing.Size(730, 42);
            this.panelCaption.TabIndex = 7;
            this.panelCaption.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.dataGridViewA3_HelpRequested);
            // 
            // labelCaption
            // 
            this.labelCaption.AutoSize = true;
            this.labelCaption.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaption.Location = new System.Drawing.Point(90, 13);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(347, 18);
            this.labelCaption.TabIndex = 3;
            this.labelCaption.Text = "Edit required information for each field selected...";
            // 
            // labelCaptionStep
            // 
            this.labelCaptionStep.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaptionStep.Location = new System.Drawing.Point(2, 2);
            this.labelCaptionStep.Name = "labelCaptionStep";
            this.labelCaptionStep.Size = new System.Drawing.Size(80, 38);
            this.labelCaptionStep.TabIndex = 2;
            this.labelCaptionStep.Text = "Step 3";
            this.labelCaptionStep.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.groupBoxRotationInfo);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelInfo.Location = new System.Drawing.Point(0, 460);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(730, 80);
            this.panelInfo.TabIndex = 10;
            // 
            // groupBoxRotationInfo
            // 
            this.groupBoxRotationInfo.Controls.Add(this.tableLayoutPanel1);
            this.groupBoxRotationInfo.Location = new System.Drawing.Point(15, 2);
            this.groupBoxRotationInfo.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxRotationInfo.Name = "groupBoxRotationInfo";
            this.groupBoxRotationInfo.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxRotationInfo.Size = new System.Drawing.Size(681, 75);
            this.groupBoxRotationInfo.TabIndex = 11;
            this.groupBoxRotationInfo.TabStop = false;
            this.groupBoxRotationInfo.Text = "Rotation Info";
            this.groupBoxRotationInfo.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.groupBoxRotationInfo_HelpRequested);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.InsetDouble;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 167F));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(7, 18);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(70, 50);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // dataGridViewA3
            // 
            this.dataGridViewA3.AllowUserToAddRows = false;
            this.dataGridViewA3.AllowUserToDeleteRows = false;
            this.dataGridViewA3.AllowUserToResizeColumns = false;
            this.dataGridViewA3.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dataGridViewA3.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewA3.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewA3.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewA3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewA3.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FieldName,
            this.StartYear,
            this.YearInRotation,
            this.NumberOfRotations,
            this.SoilTestDate,
            this.Contoured,
            this.FilterStrips});
            this.dataGridViewA3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewA3.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewA3.Location = new System.Drawing.Point(0, 82);
            this.dataGridViewA3.Name = "dataGridViewA3";
            this.dataGridViewA3.RowHeadersWidth = 30;
            this.dataGridViewA3.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewA3.RowTemplate.Height = 24;
            this.dataGridViewA3.ShowCellErrors = false;
            this.dataGridViewA3.ShowRowErrors = false;
            this.dataGridViewA3.Size = new System.Drawing.Size(730, 378);
            this.dataGridViewA3.TabIndex = 11;
            this.dataGridViewA3.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewA3_CellValueChanged);
            this.dataGridViewA3.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewA3_CellEndEdit);
            this.dataGridViewA3.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewA3_ColumnHeaderMouseClick);
            this.dataGridViewA3.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewA3_CurrentCellDirtyStateChanged);
            this.dataGridViewA3.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewA3_DataBindingComplete);
            this.dataGridViewA3.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewA3_EditingControlShowing);
            this.dataGridViewA3.Click += new System.EventHandler(this.dataGridViewA3_Click);
            this.dataGridViewA3.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.dataGridViewA3_HelpRequested);
            this.dataGridViewA3.Leave += new System.EventHandler(this.dataGridViewA3_Leave);
            // 
            // FieldName
            // 
            this.FieldName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.FieldName.DataPropertyName = "FieldName";
            this.FieldName.HeaderText = "Field name";
            this.FieldName.Name = "FieldName";
            this.FieldName.ReadOnly = true;
            this.FieldName.Width = 150;
            // 
            // StartYear
            // 
            this.StartYear.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.StartYear.DataPropertyName = "StartYear";
            this.StartYear.HeaderText = "Start year";
            this.StartYear.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.StartYear.Minimum = new decimal(new int[] {
            1990,
            0,
            0,
            0});
            this.StartYear.Name = "StartYear";
            this.StartYear.Width = 61;
            // 
            // YearInRotation
            // 
            this.YearInRotation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.YearInRotation.DataPropertyName = "YearInRotation";
            this.YearInRotation.HeaderText = "Year in rotation";
            this.YearInRotation.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.YearInRotation.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.YearInRotation.Name = "YearInRotation";
            this.YearInRotation.Width = 61;
            // 
            // NumberOfRotations
            // 
            this.NumberOfRotations.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.NumberOfRotations.DataPropertyName = "NumberOfRotations";
            this.NumberOfRotations.HeaderText = "Number of rotations";
            this.NumberOfRotations.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.NumberOfRotations.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumberOfRotations.Name = "NumberOfRotations";
            this.NumberOfRotations.Width = 61;
            // 
            // SoilTestDate
            // 
            this.SoilTestDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilTestDate.DataPropertyName = "SoilTestDate";
            this.SoilTestDate.HeaderText = "Soil test date";
            this.SoilTestDate.Name = "SoilTestDate";
            this.SoilTestDate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SoilTestDate.Width = 150;
            // 
            // Contoured
            // 
            this.Contoured.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Contoured.DataPropertyName = "Contoured";
            this.Contoured.HeaderText = "Contour";
            this.Contoured.Items.AddRange(new object[] {
            "None",
            "On-contour",
            "Strip cropping"});
            this.Contoured.Name = "Contoured";
            this.Contoured.Width = 95;
            // 
            // FilterStrips
            // 
            this.FilterStrips.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.FilterStrips.DataPropertyName = "FilterStrips";
            this.FilterStrips.HeaderText = "Filter Strips";
            this.FilterStrips.Items.AddRange(new object[] {
            "None",
            "Edge-of-field",
            "In-field"});
            this.FilterStrips.Name = "FilterStrips";
            this.FilterStrips.Width = 95;
            // 
            // AddCropStep3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridViewA3);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelCaption);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "AddCropStep3";
            this.Size = new System.Drawing.Size(730, 540);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.dataGridViewA3_HelpRequested);
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.panelCaption.ResumeLayout(false);
            this.panelCaption.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            this.groupBoxRotationInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewA3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Panel panelCaption;
        private System.Windows.Forms.Label labelCaption;
        private System.Windows.Forms.Label labelCaptionStep;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.GroupBox groupBoxRotationInfo;
        private System.Windows.Forms.DataGridView dataGridViewA3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelDataPreview;
        private System.Windows.Forms.CheckBox checkBoxFieldsDeselect;
        private System.Windows.Forms.DataGridViewTextBoxColumn FieldName;
        private SnapPlus.UI.CustomColumn.DataGridViewNumericUpDownColumn StartYear;
        private SnapPlus.UI.CustomColumn.DataGridViewNumericUpDownColumn YearInRotation;
        private SnapPlus.UI.CustomColumn.DataGridViewNumericUpDownColumn NumberOfRotations;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilTestDate;
        private System.Windows.Forms.DataGridViewComboBoxColumn Contoured;
        private System.Windows.Forms.DataGridViewComboBoxColumn FilterStrips;
    }
}
