namespace SnapPlusV2.CropRotations
{
    partial class CopyStep3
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyStep3));
            this.panelCaption = new System.Windows.Forms.Panel();
            this.labelCaption = new System.Windows.Forms.Label();
            this.labelCaptionStep = new System.Windows.Forms.Label();
            this.textBoxInfo = new System.Windows.Forms.TextBox();
            this.groupBoxCopy = new System.Windows.Forms.GroupBox();
            this.checkBoxOverwrite = new System.Windows.Forms.CheckBox();
            this.radioButtonDelete = new System.Windows.Forms.RadioButton();
            this.radioButtonCropsOnly = new System.Windows.Forms.RadioButton();
            this.radioButtonCropsAndApps = new System.Windows.Forms.RadioButton();
            this.groupBoxApps = new System.Windows.Forms.GroupBox();
            this.checkBoxLime = new System.Windows.Forms.CheckBox();
            this.checkBoxFertilizer = new System.Windows.Forms.CheckBox();
            this.checkBoxManure = new System.Windows.Forms.CheckBox();
            this.checkBoxAll = new System.Windows.Forms.CheckBox();
            this.groupBoxYears = new System.Windows.Forms.GroupBox();
            this.labelCopyToYear = new System.Windows.Forms.Label();
            this.numericUpDownCopyToYear = new System.Windows.Forms.NumericUpDown();
            this.labelNumberOfYears = new System.Windows.Forms.Label();
            this.numericUpDownNumberOfYears = new System.Windows.Forms.NumericUpDown();
            this.labelStartYear = new System.Windows.Forms.Label();
            this.numericUpDownStartYear = new System.Windows.Forms.NumericUpDown();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.labelInfo = new System.Windows.Forms.Label();
            this.panelCaption.SuspendLayout();
            this.groupBoxCopy.SuspendLayout();
            this.groupBoxApps.SuspendLayout();
            this.groupBoxYears.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCopyToYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfYears)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartYear)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCaption
            // 
            this.panelCaption.Controls.Add(this.labelCaption);
            this.panelCaption.Controls.Add(this.labelCaptionStep);
            this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelCaption.Location = new System.Drawing.Point(0, 0);
            this.panelCaption.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelCaption.Name = "panelCaption";
            this.panelCaption.Size = new System.Drawing.Size(650, 52);
            this.panelCaption.TabIndex = 31;
            // 
            // labelCaption
            // 
            this.labelCaption.AutoSize = true;
            this.labelCaption.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaption.Location = new System.Drawing.Point(105, 16);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(207, 18);
            this.labelCaption.TabIndex = 33;
            this.labelCaption.Text = "Copy cropping data where ...";
            // 
            // labelCaptionStep
            // 
            this.labelCaptionStep.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaptionStep.Location = new System.Drawing.Point(2, 2);
            this.labelCaptionStep.Name = "labelCaptionStep";
            this.labelCaptionStep.Size = new System.Drawing.Size(93, 47);
            this.labelCaptionStep.TabIndex = 32;
            this.labelCaptionStep.Text = "Step 3";
            this.labelCaptionStep.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxInfo
            // 
            this.textBoxInfo.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.textBoxInfo.Location = new System.Drawing.Point(6, 59);
            this.textBoxInfo.Multiline = true;
            this.textBoxInfo.Name = "textBoxInfo";
            this.textBoxInfo.ReadOnly = true;
            this.textBoxInfo.Size = new System.Drawing.Size(641, 180);
            this.textBoxInfo.TabIndex = 30;
            this.textBoxInfo.Text = resources.GetString("textBoxInfo.Text");
            // 
            // groupBoxCopy
            // 
            this.groupBoxCopy.Controls.Add(this.checkBoxOverwrite);
            this.groupBoxCopy.Controls.Add(this.radioButtonDelete);
            this.groupBoxCopy.Controls.Add(this.radioButtonCropsOnly);
            this.groupBoxCopy.Controls.Add(this.radioButtonCropsAndApps);
            this.groupBoxCopy.Location = new System.Drawing.Point(51, 264);
            this.groupBoxCopy.Name = "groupBoxCopy";
            this.groupBoxCopy.Size = new System.Drawing.Size(540, 100);
            this.groupBoxCopy.TabIndex = 20;
            this.groupBoxCopy.TabStop = false;
            this.groupBoxCopy.Text = "Select an operation";
            // 
            // checkBoxOverwrite
            // 
            this.checkBoxOverwrite.AutoSize = true;
            this.checkBoxOverwrite.Location = new System.Drawing.Point(39, 70);
            this.checkBoxOverwrite.Name = "checkBoxOverwrite";
            this.checkBoxOverwrite.Size = new System.Drawing.Size(211, 20);
            this.checkBoxOverwrite.TabIndex = 3;
            this.checkBoxOverwrite.Text = "Overwrite existing cropping data";
            this.checkBoxOverwrite.UseVisualStyleBackColor = true;
            // 
            // radioButtonDelete
            // 
            this.radioButtonDelete.AutoSize = true;
            this.radioButtonDelete.Location = new System.Drawing.Point(383, 30);
            this.radioButtonDelete.Name = "radioButtonDelete";
            this.radioButtonDelete.Size = new System.Drawing.Size(136, 20);
            this.radioButtonDelete.TabIndex = 2;
            this.radioButtonDelete.Text = "Delete applications";
            this.radioButtonDelete.UseVisualStyleBackColor = true;
            this.radioButtonDelete.CheckedChanged += new System.EventHandler(this.DeleteApplications_CheckedChanged);
            // 
            // radioButtonCropsOnly
            // 
            this.radioButtonCropsOnly.AutoSize = true;
            this.radioButtonCropsOnly.Checked = true;
            this.radioButtonCropsOnly.Location = new System.Drawing.Point(36, 30);
            this.radioButtonCropsOnly.Name = "radioButtonCropsOnly";
            this.radioButtonCropsOnly.Size = new System.Drawing.Size(92, 20);
            this.radioButtonCropsOnly.TabIndex = 0;
            this.radioButtonCropsOnly.TabStop = true;
            this.radioButtonCropsOnly.Text = "Copy crops";
            this.radioButtonCropsOnly.UseVisualStyleBackColor = true;
            // 
            // radioButtonCropsAndApps
            // 
            this.radioButtonCropsAndApps.AutoSize = true;
            this.radioButtonCropsAndApps.Location = new System.Drawing.Point(163, 30);
            this.radioButtonCropsAndApps.Name = "radioButtonCropsAndApps";
            this.radioButtonCropsAndApps.Size = new System.Drawing.Size(190, 20);
            this.radioButtonCropsAndApps.TabIndex = 1;
            this.radioButtonCropsAndApps.Text = "Copy crops and applications";
            this.radioButtonCropsAndApps.UseVisualStyleBackColor = true;
            // 
            // groupBoxApps
            // 
            this.groupBoxApps.Controls.Add(this.checkBoxLime);
            this.groupBoxApps.Controls.Add(this.checkBoxFertilizer);
            this.groupBoxApps.Controls.Add(this.checkBoxManure);
            this.groupBoxApps.Controls.Add(this.checkBoxAll);
            this.groupBoxApps.Location = new System.Drawing.Point(51, 369);
            this.groupBoxApps.Name = "groupBoxApps";
            this.groupBoxApps.Size = new System.Drawing.Size(540, 70);
            this.groupBoxApps.TabIndex = 21;
            this.groupBoxApps.TabStop = false;
            this.groupBoxApps.Text = "Select applications to delete in the Copy to years";
            // 
            // checkBoxLime
            // 
            this.checkBoxLime.AutoSize = true;
            this.checkBoxLime.Location = new System.Drawing.Point(464, 30);
            this.checkBoxLime.Name = "checkBoxLime";
            this.checkBoxLime.Size = new System.Drawing.Size(55, 20);
            this.checkBoxLime.TabIndex = 6;
            this.checkBoxLime.Text = "Lime";
            this.checkBoxLime.UseVisualStyleBackColor = true;
            this.checkBoxLime.CheckStateChanged += new System.EventHandler(this.CheckboxDelete_CheckStateChanged);
            // 
            // checkBoxFertilizer
            // 
            this.checkBoxFertilizer.AutoSize = true;
            this.checkBoxFertilizer.Location = new System.Drawing.Point(307, 30);
            this.checkBoxFertilizer.Name = "checkBoxFertilizer";
            this.checkBoxFertilizer.Size = new System.Drawing.Size(77, 20);
            this.checkBoxFertilizer.TabIndex = 5;
            this.checkBoxFertilizer.Text = "Fertilizer";
            this.checkBoxFertilizer.UseVisualStyleBackColor = true;
            this.checkBoxFertilizer.CheckStateChanged += new System.EventHandler(this.CheckboxDelete_CheckStateChanged);
            // 
            // checkBoxManure
            // 
            this.checkBoxManure.AutoSize = true;
            this.checkBoxManure.Location = new System.Drawing.Point(136, 30);
            this.checkBoxManure.Name = "checkBoxManure";
            this.checkBoxManure.Size = new System.Drawing.Size(127, 20);
            this.checkBoxManure.TabIndex = 4;
            this.checkBoxManure.Text = "Manure/Biosolids";
            this.checkBoxManure.UseVisualStyleBackColor = true;
            this.checkBoxManure.CheckStateChanged += new System.EventHandler(this.CheckboxDelete_CheckStateChanged);
            // 
            // checkBoxAll
            // 
            this.checkBoxAll.AutoSize = true;
            this.checkBoxAll.Location = new System.Drawing.Point(24, 30);
            this.checkBoxAll.Name = "checkBoxAll";
            this.checkBoxAll.Size = new System.Drawing.Size(42, 20);
            this.checkBoxAll.TabIndex = 3;
            this.checkBoxAll.Text = "All";
            this.checkBoxAll.UseVisualStyleBackColor = true;
            this.checkBoxAll.CheckStateChanged += new System.EventHandler(this.CheckboxDelete_CheckStateChanged);
            // 
            // groupBoxYears
            // 
            this.groupBoxYears.Controls.Add(this.labelInfo);
            this.groupBoxYears.Controls.Add(this.labelCopyToYear);
            this.groupBoxYears.Controls.Add(this.numericUpDownCopyToYear);
            this.groupBoxYears.Controls.Add(this.labelNumberOfYears);
            this.groupBoxYears.Controls.Add(this.numericUpDownNumberOfYears);
            this.groupBoxYears.Controls.Add(this.labelStartYear);
            this.groupBoxYears.Controls.Add(this.numericUpDownStartYear);
            this.groupBoxYears.Location = new System.Drawing.Point(51, 444);
            this.groupBoxYears.Name = "groupBoxYears";
            this.groupBoxYears.Size = new System.Drawing.Size(540, 100);
            this.groupBoxYears.TabIndex = 22;
            this.groupBoxYears.TabStop = false;
            this.groupBoxYears.Text = "Select year range";
            // 
            // labelCopyToYear
            // 
            this.labelCopyToYear.AutoSize = true;
            this.labelCopyToYear.Location = new System.Drawing.Point(405, 30);
            this.labelCopyToYear.Name = "labelCopyToYear";
            this.labelCopyToYear.Size = new System.Drawing.Size(82, 16);
            this.labelCopyToYear.TabIndex = 24;
            this.labelCopyToYear.Text = "Copy to year";
            // 
            // numericUpDownCopyToYear
            // 
            this.numericUpDownCopyToYear.Location = new System.Drawing.Point(408, 49);
            this.numericUpDownCopyToYear.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.numericUpDownCopyToYear.Minimum = new decimal(new int[] {
            1800,
            0,
            0,
            0});
            this.numericUpDownCopyToYear.Name = "numericUpDownCopyToYear";
            this.numericUpDownCopyToYear.Size = new System.Drawing.Size(78, 22);
            this.numericUpDownCopyToYear.TabIndex = 9;
            this.numericUpDownCopyToYear.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownCopyToYear.Value = new decimal(new int[] {
            2018,
            0,
            0,
            0});
            this.numericUpDownCopyToYear.ValueChanged += new System.EventHandler(this.numericUpDownCopyToYear_ValueChanged);
            // 
            // labelNumberOfYears
            // 
            this.labelNumberOfYears.AutoSize = true;
            this.labelNumberOfYears.Location = new System.Drawing.Point(226, 30);
            this.labelNumberOfYears.Name = "labelNumberOfYears";
            this.labelNumberOfYears.Size = new System.Drawing.Size(88, 16);
            this.labelNumberOfYears.TabIndex = 22;
            this.labelNumberOfYears.Text = "Years to copy";
            this.labelNumberOfYears.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numericUpDownNumberOfYears
            // 
            this.numericUpDownNumberOfYears.Location = new System.Drawing.Point(241, 49);
            this.numericUpDownNumberOfYears.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numericUpDownNumberOfYears.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNumberOfYears.Name = "numericUpDownNumberOfYears";
            this.numericUpDownNumberOfYears.Size = new System.Drawing.Size(52, 22);
            this.numericUpDownNumberOfYears.TabIndex = 8;
            this.numericUpDownNumberOfYears.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownNumberOfYears.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNumberOfYears.ValueChanged += new System.EventHandler(this.numericUpDownNumberOfYears_ValueChanged);
            // 
            // labelStartYear
            // 
            this.labelStartYear.AutoSize = true;
            this.labelStartYear.Location = new System.Drawing.Point(53, 30);
            this.labelStartYear.Name = "labelStartYear";
            this.labelStartYear.Size = new System.Drawing.Size(75, 16);
            this.labelStartYear.TabIndex = 20;
            this.labelStartYear.Text = "Range start";
            // 
            // numericUpDownStartYear
            // 
            this.numericUpDownStartYear.Location = new System.Drawing.Point(55, 49);
            this.numericUpDownStartYear.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.numericUpDownStartYear.Minimum = new decimal(new int[] {
            1800,
            0,
            0,
            0});
            this.numericUpDownStartYear.Name = "numericUpDownStartYear";
            this.numericUpDownStartYear.Size = new System.Drawing.Size(78, 22);
            this.numericUpDownStartYear.TabIndex = 7;
            this.numericUpDownStartYear.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownStartYear.Value = new decimal(new int[] {
            2017,
            0,
            0,
            0});
            this.numericUpDownStartYear.ValueChanged += new System.EventHandler(this.numericUpDownStartYear_ValueChanged);
            // 
            // labelInfo
            // 
            this.labelInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelInfo.ForeColor = System.Drawing.Color.SeaGreen;
            this.labelInfo.Location = new System.Drawing.Point(3, 81);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(534, 16);
            this.labelInfo.TabIndex = 25;
            this.labelInfo.Text = "Copy years ";
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // CopyStep3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxYears);
            this.Controls.Add(this.groupBoxApps);
            this.Controls.Add(this.groupBoxCopy);
            this.Controls.Add(this.textBoxInfo);
            this.Controls.Add(this.panelCaption);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "CopyStep3";
            this.Size = new System.Drawing.Size(650, 579);
            this.panelCaption.ResumeLayout(false);
            this.panelCaption.PerformLayout();
            this.groupBoxCopy.ResumeLayout(false);
            this.groupBoxCopy.PerformLayout();
            this.groupBoxApps.ResumeLayout(false);
            this.groupBoxApps.PerformLayout();
            this.groupBoxYears.ResumeLayout(false);
            this.groupBoxYears.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCopyToYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfYears)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartYear)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panelCaption;
        private System.Windows.Forms.Label labelCaption;
        private System.Windows.Forms.Label labelCaptionStep;
        private System.Windows.Forms.TextBox textBoxInfo;
        private System.Windows.Forms.GroupBox groupBoxCopy;
        private System.Windows.Forms.RadioButton radioButtonDelete;
        private System.Windows.Forms.RadioButton radioButtonCropsOnly;
        private System.Windows.Forms.RadioButton radioButtonCropsAndApps;
        private System.Windows.Forms.GroupBox groupBoxApps;
        private System.Windows.Forms.CheckBox checkBoxLime;
        private System.Windows.Forms.CheckBox checkBoxFertilizer;
        private System.Windows.Forms.CheckBox checkBoxManure;
        private System.Windows.Forms.CheckBox checkBoxAll;
        private System.Windows.Forms.GroupBox groupBoxYears;
        private System.Windows.Forms.Label labelCopyToYear;
        private System.Windows.Forms.NumericUpDown numericUpDownCopyToYear;
        private System.Windows.Forms.Label labelNumberOfYears;
        private System.Windows.Forms.NumericUpDown numericUpDownNumberOfYears;
        private System.Windows.Forms.Label labelStartYear;
        private System.Windows.Forms.NumericUpDown numericUpDownStartYear;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox checkBoxOverwrite;
        private System.Windows.Forms.Label labelInfo;
    }
}
