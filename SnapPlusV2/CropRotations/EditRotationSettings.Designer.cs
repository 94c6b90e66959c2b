namespace SnapPlusV2.CropRotations
{
    partial class EditRotationSettings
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
            this.textBoxE3Note2 = new System.Windows.Forms.TextBox();
            this.textBoxE3Note1 = new System.Windows.Forms.TextBox();
            this.panelE3Field = new System.Windows.Forms.Panel();
            this.groupBoxE3FilterStrips = new System.Windows.Forms.GroupBox();
            this.radioButtonE3InField = new System.Windows.Forms.RadioButton();
            this.radioButtonE3FieldEdge = new System.Windows.Forms.RadioButton();
            this.radioButtonE3StripsNone = new System.Windows.Forms.RadioButton();
            this.radioButtonE3FilterStripsNoChange = new System.Windows.Forms.RadioButton();
            this.groupBoxE3Contouring = new System.Windows.Forms.GroupBox();
            this.radioButtonE3StripCropping = new System.Windows.Forms.RadioButton();
            this.radioButtonE3OnContour = new System.Windows.Forms.RadioButton();
            this.radioButtonE3ContourNone = new System.Windows.Forms.RadioButton();
            this.radioButtonContouringNoChange = new System.Windows.Forms.RadioButton();
            this.panelE3Rotation = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.labelEditCaption3 = new System.Windows.Forms.Label();
            this.labelEditStep3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelE3StartYear = new System.Windows.Forms.Label();
            this.numericUpDownE3StartYear = new System.Windows.Forms.NumericUpDown();
            this.checkBoxE3StartYear = new System.Windows.Forms.CheckBox();
            this.groupBoxE3RotationLength = new System.Windows.Forms.GroupBox();
            this.comboBoxE3RotationLength = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelE3Field.SuspendLayout();
            this.groupBoxE3FilterStrips.SuspendLayout();
            this.groupBoxE3Contouring.SuspendLayout();
            this.panelE3Rotation.SuspendLayout();
            this.panel7.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownE3StartYear)).BeginInit();
            this.groupBoxE3RotationLength.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxE3Note2
            // 
            this.textBoxE3Note2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxE3Note2.Font = new System.Drawing.Font("Arial", 12F);
            this.textBoxE3Note2.Location = new System.Drawing.Point(35, 505);
            this.textBoxE3Note2.Multiline = true;
            this.textBoxE3Note2.Name = "textBoxE3Note2";
            this.textBoxE3Note2.ReadOnly = true;
            this.textBoxE3Note2.Size = new System.Drawing.Size(515, 43);
            this.textBoxE3Note2.TabIndex = 11;
            this.textBoxE3Note2.Text = "If \"Designed, in-field\" filter strips is selected here, contouring will be set to " +
    "\"On contouring\" in existing data as necessary.";
            // 
            // textBoxE3Note1
            // 
            this.textBoxE3Note1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxE3Note1.Font = new System.Drawing.Font("Arial", 12F);
            this.textBoxE3Note1.Location = new System.Drawing.Point(35, 445);
            this.textBoxE3Note1.Multiline = true;
            this.textBoxE3Note1.Name = "textBoxE3Note1";
            this.textBoxE3Note1.ReadOnly = true;
            this.textBoxE3Note1.Size = new System.Drawing.Size(515, 43);
            this.textBoxE3Note1.TabIndex = 10;
            this.textBoxE3Note1.Text = "NOTE: \"In-field\" filter strips require countouring and may not be combined with s" +
    "trip cropping. ";
            // 
            // panelE3Field
            // 
            this.panelE3Field.Controls.Add(this.groupBoxE3FilterStrips);
            this.panelE3Field.Controls.Add(this.groupBoxE3Contouring);
            this.panelE3Field.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelE3Field.Location = new System.Drawing.Point(0, 250);
            this.panelE3Field.Name = "panelE3Field";
            this.panelE3Field.Size = new System.Drawing.Size(585, 156);
            this.panelE3Field.TabIndex = 9;
            // 
            // groupBoxE3FilterStrips
            // 
            this.groupBoxE3FilterStrips.Controls.Add(this.radioButtonE3InField);
            this.groupBoxE3FilterStrips.Controls.Add(this.radioButtonE3FieldEdge);
            this.groupBoxE3FilterStrips.Controls.Add(this.radioButtonE3StripsNone);
            this.groupBoxE3FilterStrips.Controls.Add(this.radioButtonE3FilterStripsNoChange);
            this.groupBoxE3FilterStrips.Font = new System.Drawing.Font("Arial", 12F);
            this.groupBoxE3FilterStrips.Location = new System.Drawing.Point(347, 19);
            this.groupBoxE3FilterStrips.Name = "groupBoxE3FilterStrips";
            this.groupBoxE3FilterStrips.Size = new System.Drawing.Size(200, 123);
            this.groupBoxE3FilterStrips.TabIndex = 3;
            this.groupBoxE3FilterStrips.TabStop = false;
            this.groupBoxE3FilterStrips.Text = "Filter strips";
            // 
            // radioButtonE3InField
            // 
            this.radioButtonE3InField.AutoSize = true;
            this.radioButtonE3InField.Font = new System.Drawing.Font("Arial", 11.25F);
            this.radioButtonE3InField.Location = new System.Drawing.Point(17, 97);
            this.radioButtonE3InField.Name = "radioButtonE3InField";
            this.radioButtonE3InField.Size = new System.Drawing.Size(138, 21);
            this.radioButtonE3InField.TabIndex = 12;
            this.radioButtonE3InField.Text = "Designed, in-field";
            this.radioButtonE3InField.UseVisualStyleBackColor = true;
            this.radioButtonE3InField.Click += new System.EventHandler(this.rbFilterStrips_Click);
            // 
            // radioButtonE3FieldEdge
            // 
            this.radioButtonE3FieldEdge.AutoSize = true;
            this.radioButtonE3FieldEdge.Font = new System.Drawing.Font("Arial", 11.25F);
            this.radioButtonE3FieldEdge.Location = new System.Drawing.Point(17, 73);
            this.radioButtonE3FieldEdge.Name = "radioButtonE3FieldEdge";
            this.radioButtonE3FieldEdge.Size = new System.Drawing.Size(158, 21);
            this.radioButtonE3FieldEdge.TabIndex = 11;
            this.radioButtonE3FieldEdge.Text = "Designed, field edge";
            this.radioButtonE3FieldEdge.UseVisualStyleBackColor = true;
            // 
            // radioButtonE3StripsNone
            // 
            this.radioButtonE3StripsNone.AutoSize = true;
            this.radioButtonE3StripsNone.Font = new System.Drawing.Font("Arial", 11.25F);
            this.radioButtonE3StripsNone.Location = new System.Drawing.Point(17, 47);
            this.radioButtonE3StripsNone.Name = "radioButtonE3StripsNone";
            this.radioButtonE3StripsNone.Size = new System.Drawing.Size(60, 21);
            this.radioButtonE3StripsNone.TabIndex = 10;
            this.radioButtonE3StripsNone.Text = "None";
            this.radioButtonE3StripsNone.UseVisualStyleBackColor = true;
            // 
            // radioButtonE3FilterStripsNoChange
            // 
            this.radioButtonE3FilterStripsNoChange.AutoSize = true;
            this.radioButtonE3FilterStripsNoChange.Checked = true;
            this.radioButtonE3FilterStripsNoChange.Font = new System.Drawing.Font("Arial", 11.25F);
            this.radioButtonE3FilterStripsNoChange.Location = new System.Drawing.Point(17, 21);
            this.radioButtonE3FilterStripsNoChange.Name = "radioButtonE3FilterStripsNoChange";
            this.radioButtonE3FilterStripsNoChange.Size = new System.Drawing.Size(96, 21);
            this.radioButtonE3FilterStripsNoChange.TabIndex = 9;
            this.radioButtonE3FilterStripsNoChange.TabStop = true;
            this.radioButtonE3FilterStripsNoChange.Text = "No change";
            this.radioButtonE3FilterStripsNoChange.UseVisualStyleBackColor = true;
            // 
            // groupBoxE3Contouring
            // 
            this.groupBoxE3Contouring.Controls.Add(this.radioButtonE3StripCropping);
            this.groupBoxE3Contouring.Controls.Add(this.radioButtonE3OnContour);
            this.groupBoxE3Contouring.Controls.Add(this.radioButtonE3ContourNone);
            this.groupBoxE3Contouring.Controls.Add(this.radioButtonContouringNoChange);
            this.groupBoxE3Contouring.Font = new System.Drawing.Font("Arial", 12F);
            this.groupBoxE3Contouring.Location = new System.Drawing.Point(32, 19);
            this.groupBoxE3Contouring.Name = "groupBoxE3Contouring";
            this.groupBoxE3Contouring.Size = new System.Drawing.Size(200, 123);
            this.groupBoxE3Contouring.TabIndex = 2;
            this.groupBoxE3Contouring.TabStop = false;
            this.groupBoxE3Contouring.Text = "Contouring";
            // 
            // radioButtonE3StripCropping
            // 
            this.radioButtonE3StripCropping.AutoSize = true;
            this.radioButtonE3StripCropping.Font = new System.Drawing.Font("Arial", 11.25F);
            this.radioButtonE3StripCropping.Location = new System.Drawing.Point(15, 97);
            this.radioButtonE3StripCropping.Name = "radioButtonE3StripCropping";
            this.radioButtonE3StripCropping.Size = new System.Drawing.Size(116, 21);
            this.radioButtonE3StripCropping.TabIndex = 8;
            this.radioButtonE3StripCropping.Text = "Strip cropping";
            this.radioButtonE3StripCropping.UseVisualStyleBackColor = true;
            this.radioButtonE3StripCropping.Click += new System.EventHandler(this.rbContouring_Click);
            // 
            // radioButtonE3OnContour
            // 
            this.radioButtonE3OnContour.AutoSize = true;
            this.radioButtonE3OnContour.Font = new System.Drawing.Font("Arial", 11.25F);
            this.radioButtonE3OnContour.Location = new System.Drawing.Point(15, 73);
            this.radioButtonE3OnContour.Name = "radioButtonE3OnContour";
            this.radioButtonE3OnContour.Size = new System.Drawing.Size(99, 21);
            this.radioButtonE3OnContour.TabIndex = 7;
            this.radioButtonE3OnContour.Text = "On contour";
            this.radioButtonE3OnContour.UseVisualStyleBackColor = true;
            // 
            // radioButtonE3ContourNone
            // 
            this.radioButtonE3ContourNone.AutoSize = true;
            this.radioButtonE3ContourNone.Font = new System.Drawing.Font("Arial", 11.25F);
            this.radioButtonE3ContourNone.Location = new System.Drawing.Point(15, 47);
            this.radioButtonE3ContourNone.Name = "radioButtonE3ContourNone";
            this.radioButtonE3ContourNone.Size = new System.Drawing.Size(60, 21);
            this.radioButtonE3ContourNone.TabIndex = 6;
            this.radioButtonE3ContourNone.Text = "None";
            this.radioButtonE3ContourNone.UseVisualStyleBackColor = true;
            this.radioButtonE3ContourNone.Click += new System.EventHandler(this.rbContouring_Click);
            // 
            // radioButtonContouringNoChange
            // 
            this.radioButtonContouringNoChange.AutoSize = true;
            this.radioButtonContouringNoChange.Checked = true;
            this.radioButtonContouringNoChange.Font = new System.Drawing.Font("Arial", 11.25F);
            this.radioButtonContouringNoChange.Location = new System.Drawing.Point(15, 21);
            this.radioButtonContouringNoChange.Name = "radioButtonContouringNoChange";
            this.radioButtonContouringNoChange.Size = new System.Drawing.Size(96, 21);
            this.radioButtonContouringNoChange.TabIndex = 5;
            this.radioButtonContouringNoChange.TabStop = true;
            this.radioButtonContouringNoChange.Text = "No change";
            this.radioButtonContouringNoChange.UseVisualStyleBackColor = true;
            this.radioButtonContouringNoChange.Click += new System.EventHandler(this.rbContouring_Click);
            // 
            // panelE3Rotation
            // 
            this.panelE3Rotation.Controls.Add(this.panel7);
            this.panelE3Rotation.Controls.Add(this.groupBox2);
            this.panelE3Rotation.Controls.Add(this.groupBoxE3RotationLength);
            this.panelE3Rotation.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelE3Rotation.Location = new System.Drawing.Point(0, 0);
            this.panelE3Rotation.Name = "panelE3Rotation";
            this.panelE3Rotation.Size = new System.Drawing.Size(585, 250);
            this.panelE3Rotation.TabIndex = 8;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.labelEditCaption3);
            this.panel7.Controls.Add(this.labelEditStep3);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Margin = new System.Windows.Forms.Padding(2);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(585, 42);
            this.panel7.TabIndex = 4;
            // 
            // labelEditCaption3
            // 
            this.labelEditCaption3.AutoSize = true;
            this.labelEditCaption3.Font = new System.Drawing.Font("Arial", 12F);
            this.labelEditCaption3.Location = new System.Drawing.Point(90, 13);
            this.labelEditCaption3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelEditCaption3.Name = "labelEditCaption3";
            this.labelEditCaption3.Size = new System.Drawing.Size(414, 18);
            this.labelEditCaption3.TabIndex = 3;
            this.labelEditCaption3.Text = "Pick the settings to change for the fields you have selected.";
            // 
            // labelEditStep3
            // 
            this.labelEditStep3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.labelEditStep3.Location = new System.Drawing.Point(2, 2);
            this.labelEditStep3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelEditStep3.Name = "labelEditStep3";
            this.labelEditStep3.Size = new System.Drawing.Size(80, 38);
            this.labelEditStep3.TabIndex = 2;
            this.labelEditStep3.Text = "Step 3";
            this.labelEditStep3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelE3StartYear);
            this.groupBox2.Controls.Add(this.numericUpDownE3StartYear);
            this.groupBox2.Controls.Add(this.checkBoxE3StartYear);
            this.groupBox2.Font = new System.Drawing.Font("Arial", 12F);
            this.groupBox2.Location = new System.Drawing.Point(347, 103);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 117);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Starting year";
            // 
            // labelE3StartYear
            // 
            this.labelE3StartYear.AutoSize = true;
            this.labelE3StartYear.Font = new System.Drawing.Font("Arial", 11.25F);
            this.labelE3StartYear.Location = new System.Drawing.Point(31, 60);
            this.labelE3StartYear.Name = "labelE3StartYear";
            this.labelE3StartYear.Size = new System.Drawing.Size(146, 17);
            this.labelE3StartYear.TabIndex = 4;
            this.labelE3StartYear.Text = "Rotation starting year";
            // 
            // numericUpDownE3StartYear
            // 
            this.numericUpDownE3StartYear.Enabled = false;
            this.numericUpDownE3StartYear.Font = new System.Drawing.Font("Arial", 11.25F);
            this.numericUpDownE3StartYear.Location = new System.Drawing.Point(33, 79);
            this.numericUpDownE3StartYear.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.numericUpDownE3StartYear.Minimum = new decimal(new int[] {
            1980,
            0,
            0,
            0});
            this.numericUpDownE3StartYear.Name = "numericUpDownE3StartYear";
            this.numericUpDownE3StartYear.Size = new System.Drawing.Size(124, 25);
            this.numericUpDownE3StartYear.TabIndex = 1;
            this.numericUpDownE3StartYear.Value = new decimal(new int[] {
            2012,
            0,
            0,
            0});
            // 
            // checkBoxE3StartYear
            // 
            this.checkBoxE3StartYear.AutoSize = true;
            this.checkBoxE3StartYear.Checked = true;
            this.checkBoxE3StartYear.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxE3StartYear.Font = new System.Drawing.Font("Arial", 11.25F);
            this.checkBoxE3StartYear.Location = new System.Drawing.Point(34, 28);
            this.checkBoxE3StartYear.Name = "checkBoxE3StartYear";
            this.checkBoxE3StartYear.Size = new System.Drawing.Size(97, 21);
            this.checkBoxE3StartYear.TabIndex = 0;
            this.checkBoxE3StartYear.Text = "No change";
            this.checkBoxE3StartYear.UseVisualStyleBackColor = true;
            this.checkBoxE3StartYear.CheckedChanged += new System.EventHandler(this.checkBoxE3StartYear_CheckedChanged);
            // 
            // groupBoxE3RotationLength
            // 
            this.groupBoxE3RotationLength.Controls.Add(this.comboBoxE3RotationLength);
            this.groupBoxE3RotationLength.Controls.Add(this.label1);
            this.groupBoxE3RotationLength.Font = new System.Drawing.Font("Arial", 12F);
            this.groupBoxE3RotationLength.Location = new System.Drawing.Point(32, 103);
            this.groupBoxE3RotationLength.Name = "groupBoxE3RotationLength";
            this.groupBoxE3RotationLength.Size = new System.Drawing.Size(200, 117);
            this.groupBoxE3RotationLength.TabIndex = 0;
            this.groupBoxE3RotationLength.TabStop = false;
            this.groupBoxE3RotationLength.Text = "Rotation length";
            // 
            // comboBoxE3RotationLength
            // 
            this.comboBoxE3RotationLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxE3RotationLength.Font = new System.Drawing.Font("Arial", 11.25F);
            this.comboBoxE3RotationLength.FormattingEnabled = true;
            this.comboBoxE3RotationLength.Items.AddRange(new object[] {
            "No change",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
            this.comboBoxE3RotationLength.Location = new System.Drawing.Point(35, 46);
            this.comboBoxE3RotationLength.Name = "comboBoxE3RotationLength";
            this.comboBoxE3RotationLength.Size = new System.Drawing.Size(121, 25);
            this.comboBoxE3RotationLength.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label1.Location = new System.Drawing.Point(41, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 17);
            this.label1.TabIndex = 3;
            this.label1.Text = "Length in years";
            // 
            // EditRotationSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxE3Note2);
            this.Controls.Add(this.textBoxE3Note1);
            this.Controls.Add(this.panelE3Field);
            this.Controls.Add(this.panelE3Rotation);
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "EditRotationSettings";
            this.Size = new System.Drawing.Size(585, 579);
            this.panelE3Field.ResumeLayout(false);
            this.groupBoxE3FilterStrips.ResumeLayout(false);
            this.groupBoxE3FilterStrips.PerformLayout();
            this.groupBoxE3Contouring.ResumeLayout(false);
            this.groupBoxE3Contouring.PerformLayout();
            this.panelE3Rotation.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownE3StartYear)).EndInit();
            this.groupBoxE3RotationLength.ResumeLayout(false);
            this.groupBoxE3RotationLength.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxE3Note2;
        private System.Windows.Forms.TextBox textBoxE3Note1;
        private System.Windows.Forms.Panel panelE3Field;
        private System.Windows.Forms.GroupBox groupBoxE3FilterStrips;
        private System.Windows.Forms.RadioButton radioButtonE3InField;
        private System.Windows.Forms.RadioButton radioButtonE3FieldEdge;
        private System.Windows.Forms.RadioButton radioButtonE3StripsNone;
        private System.Windows.Forms.RadioButton radioButtonE3FilterStripsNoChange;
        private System.Windows.Forms.GroupBox groupBoxE3Contouring;
        private System.Windows.Forms.RadioButton radioButtonE3StripCropping;
        private System.Windows.Forms.RadioButton radioButtonE3OnContour;
        private System.Windows.Forms.RadioButton radioButtonE3ContourNone;
        private System.Windows.Forms.RadioButton radioButtonContouringNoChange;
        private System.Windows.Forms.Panel panelE3Rotation;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labelE3StartYear;
        private System.Windows.Forms.NumericUpDown numericUpDownE3StartYear;
        private System.Windows.Forms.CheckBox checkBoxE3StartYear;
        private System.Windows.Forms.GroupBox groupBoxE3RotationLength;
        private System.Windows.Forms.ComboBox comboBoxE3RotationLength;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label labelEditCaption3;
        private System.Windows.Forms.Label labelEditStep3;
    }
}
