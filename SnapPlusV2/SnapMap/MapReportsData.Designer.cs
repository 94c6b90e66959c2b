namespace SnapPlusV2.SnapMap
{
    partial class MapReportsData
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
            this.panelFooter = new System.Windows.Forms.Panel();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.labelSelect = new System.Windows.Forms.Label();
            this.checkedListBoxSelect = new System.Windows.Forms.CheckedListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxFeatures = new System.Windows.Forms.GroupBox();
            this.rbFeatureAll = new System.Windows.Forms.RadioButton();
            this.rbFeatureOther = new System.Windows.Forms.RadioButton();
            this.rbFeatureFields = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxSpreadable = new System.Windows.Forms.GroupBox();
            this.rbSpreadableAll = new System.Windows.Forms.RadioButton();
            this.rbSpreadableWinter = new System.Windows.Forms.RadioButton();
            this.rbSpreadableNonWinter = new System.Windows.Forms.RadioButton();
            this.rbSpreadableNone = new System.Windows.Forms.RadioButton();
            this.panelFooter.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBoxFeatures.SuspendLayout();
            this.groupBoxSpreadable.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFooter
            // 
            this.panelFooter.Controls.Add(this.buttonOk);
            this.panelFooter.Controls.Add(this.buttonCancel);
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Location = new System.Drawing.Point(0, 286);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new System.Drawing.Size(520, 40);
            this.panelFooter.TabIndex = 2;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(12, 6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 25);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(429, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.labelSelect);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(520, 35);
            this.panelHeader.TabIndex = 3;
            // 
            // labelSelect
            // 
            this.labelSelect.AutoSize = true;
            this.labelSelect.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelSelect.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelect.Location = new System.Drawing.Point(0, 19);
            this.labelSelect.Name = "labelSelect";
            this.labelSelect.Size = new System.Drawing.Size(282, 16);
            this.labelSelect.TabIndex = 2;
            this.labelSelect.Text = "Select data to send to the server on Upload";
            // 
            // checkedListBoxSelect
            // 
            this.checkedListBoxSelect.CheckOnClick = true;
            this.checkedListBoxSelect.ColumnWidth = 250;
            this.checkedListBoxSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkedListBoxSelect.FormattingEnabled = true;
            this.checkedListBoxSelect.Items.AddRange(new object[] {
            "Field data and rotational results",
            "All applications",
            "Compliance and other flags",
            "Model results",
            "Soil test sample points",
            "Label options"});
            this.checkedListBoxSelect.Location = new System.Drawing.Point(0, 35);
            this.checkedListBoxSelect.MultiColumn = true;
            this.checkedListBoxSelect.Name = "checkedListBoxSelect";
            this.checkedListBoxSelect.Size = new System.Drawing.Size(520, 106);
            this.checkedListBoxSelect.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 141);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(520, 35);
            this.panel1.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(351, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Select data to download from the server on Download";
            // 
            // groupBoxFeatures
            // 
            this.groupBoxFeatures.BackColor = System.Drawing.SystemColors.Window;
            this.groupBoxFeatures.Controls.Add(this.rbFeatureAll);
            this.groupBoxFeatures.Controls.Add(this.rbFeatureOther);
            this.groupBoxFeatures.Controls.Add(this.rbFeatureFields);
            this.groupBoxFeatures.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxFeatures.Location = new System.Drawing.Point(0, 176);
            this.groupBoxFeatures.Name = "groupBoxFeatures";
            this.groupBoxFeatures.Size = new System.Drawing.Size(520, 53);
            this.groupBoxFeatures.TabIndex = 9;
            this.groupBoxFeatures.TabStop = false;
            this.groupBoxFeatures.Text = "Options for downloading features";
            this.toolTip1.SetToolTip(this.groupBoxFeatures, "Downloading the fields boundaries is most time consuming");
            // 
            // rbFeatureAll
            // 
            this.rbFeatureAll.AutoSize = true;
            this.rbFeatureAll.Checked = true;
            this.rbFeatureAll.Location = new System.Drawing.Point(371, 21);
            this.rbFeatureAll.Name = "rbFeatureAll";
            this.rbFeatureAll.Size = new System.Drawing.Size(41, 20);
            this.rbFeatureAll.TabIndex = 3;
            this.rbFeatureAll.TabStop = true;
            this.rbFeatureAll.Text = "All";
            this.rbFeatureAll.UseVisualStyleBackColor = true;
            this.rbFeatureAll.CheckedChanged += new System.EventHandler(this.FeatureDownload_CheckedChanged);
            // 
            // rbFeatureOther
            // 
            this.rbFeatureOther.AutoSize = true;
            this.rbFeatureOther.Location = new System.Drawing.Point(172, 21);
            this.rbFeatureOther.Name = "rbFeatureOther";
            this.rbFeatureOther.Size = new System.Drawing.Size(158, 20);
            this.rbFeatureOther.TabIndex = 2;
            this.rbFeatureOther.Text = "Non-field  features only";
            this.toolTip1.SetToolTip(this.rbFeatureOther, "Points, Lines and other polygon features");
            this.rbFeatureOther.UseVisualStyleBackColor = true;
            this.rbFeatureOther.CheckedChanged += new System.EventHandler(this.FeatureDownload_CheckedChanged);
            // 
            // rbFeatureFields
            // 
            this.rbFeatureFields.AutoSize = true;
            this.rbFeatureFields.Location = new System.Drawing.Point(12, 21);
            this.rbFeatureFields.Name = "rbFeatureFields";
            this.rbFeatureFields.Size = new System.Drawing.Size(89, 20);
            this.rbFeatureFields.TabIndex = 1;
            this.rbFeatureFields.Text = "Fields only";
            this.rbFeatureFields.UseVisualStyleBackColor = true;
            this.rbFeatureFields.CheckedChanged += new System.EventHandler(this.FeatureDownload_CheckedChanged);
            // 
            // groupBoxSpreadable
            // 
            this.groupBoxSpreadable.BackColor = System.Drawing.SystemColors.Window;
            this.groupBoxSpreadable.Controls.Add(this.rbSpreadableAll);
            this.groupBoxSpreadable.Controls.Add(this.rbSpreadableWinter);
            this.groupBoxSpreadable.Controls.Add(this.rbSpreadableNonWinter);
            this.groupBoxSpreadable.Controls.Add(this.rbSpreadableNone);
            this.groupBoxSpreadable.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxSpreadable.Location = new System.Drawing.Point(0, 229);
            this.groupBoxSpreadable.Name = "groupBoxSpreadable";
            this.groupBoxSpreadable.Size = new System.Drawing.Size(520, 53);
            this.groupBoxSpreadable.TabIndex = 10;
            this.groupBoxSpreadable.TabStop = false;
            this.groupBoxSpreadable.Text = "Options for downloading spreadable acres";
            this.toolTip1.SetToolTip(this.groupBoxSpreadable, "Downloading Winter spreadable acres is the most time consuming");
            // 
            // rbSpreadableAll
            // 
            this.rbSpreadableAll.AutoSize = true;
            this.rbSpreadableAll.Checked = true;
            this.rbSpreadableAll.Location = new System.Drawing.Point(371, 21);
            this.rbSpreadableAll.Name = "rbSpreadableAll";
            this.rbSpreadableAll.Size = new System.Drawing.Size(41, 20);
            this.rbSpreadableAll.TabIndex = 3;
            this.rbSpreadableAll.TabStop = true;
            this.rbSpreadableAll.Text = "All";
            this.rbSpreadableAll.UseVisualStyleBackColor = true;
            // 
            // rbSpreadableWinter
            // 
            this.rbSpreadableWinter.AutoSize = true;
            this.rbSpreadableWinter.ForeColor = System.Drawing.SystemColors.InfoText;
            this.rbSpreadableWinter.Location = new System.Drawing.Point(258, 21);
            this.rbSpreadableWinter.Name = "rbSpreadableWinter";
            this.rbSpreadableWinter.Size = new System.Drawing.Size(64, 20);
            this.rbSpreadableWinter.TabIndex = 2;
            this.rbSpreadableWinter.Text = "Winter";
            this.rbSpreadableWinter.UseVisualStyleBackColor = true;
            // 
            // rbSpreadableNonWinter
            // 
            this.rbSpreadableNonWinter.AutoSize = true;
            this.rbSpreadableNonWinter.Location = new System.Drawing.Point(126, 21);
            this.rbSpreadableNonWinter.Name = "rbSpreadableNonWinter";
            this.rbSpreadableNonWinter.Size = new System.Drawing.Size(91, 20);
            this.rbSpreadableNonWinter.TabIndex = 1;
            this.rbSpreadableNonWinter.Text = "Non-Winter";
            this.rbSpreadableNonWinter.UseVisualStyleBackColor = true;
            // 
            // rbSpreadableNone
            // 
            this.rbSpreadableNone.AutoSize = true;
            this.rbSpreadableNone.Location = new System.Drawing.Point(12, 21);
            this.rbSpreadableNone.Name = "rbSpreadableNone";
            this.rbSpreadableNone.Size = new System.Drawing.Size(56, 20);
            this.rbSpreadableNone.TabIndex = 0;
            this.rbSpreadableNone.Text = "None";
            this.rbSpreadableNone.UseVisualStyleBackColor = true;
            // 
            // MapReportsData
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(520, 326);
            this.Controls.Add(this.groupBoxSpreadable);
            this.Controls.Add(this.groupBoxFeatures);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.checkedListBoxSelect);
            this.Controls.Add(this.panelFooter);
            this.Controls.Add(this.panelHeader);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MapReportsData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Send Map Report Data";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.MapReportsData_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MapReportsData_HelpRequested);
            this.panelFooter.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBoxFeatures.ResumeLayout(false);
            this.groupBoxFeatures.PerformLayout();
            this.groupBoxSpreadable.ResumeLayout(false);
            this.groupBoxSpreadable.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelFooter;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Label labelSelect;
        private System.Windows.Forms.CheckedListBox checkedListBoxSelect;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBoxFeatures;
        private System.Windows.Forms.RadioButton rbFeatureAll;
        private System.Windows.Forms.RadioButton rbFeatureOther;
        private System.Windows.Forms.RadioButton rbFeatureFields;
        private System.Windows.Forms.GroupBox groupBoxSpreadable;
        private System.Windows.Forms.RadioButton rbSpreadableAll;
        private System.Windows.Forms.RadioButton rbSpreadableWinter;
        private System.Windows.Forms.RadioButton rbSpreadableNonWinter;
        private System.Windows.Forms.RadioButton rbSpreadableNone;
    }
}
