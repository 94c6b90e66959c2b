namespace SnapPlusV2.Dialogs
{
    partial class DialogLegumeCredit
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
            this.buttonAccept = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelYear = new System.Windows.Forms.Label();
            this.labelCrop = new System.Windows.Forms.Label();
            this.labelAdditionalN = new System.Windows.Forms.Label();
            this.labelUnits = new System.Windows.Forms.Label();
            this.buttonCalc = new System.Windows.Forms.Button();
            this.labelThis = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelLegumeCreditN = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxAddLegCredit = new System.Windows.Forms.TextBox();
            this.labelPrior = new System.Windows.Forms.Label();
            this.labelPriorCrop = new System.Windows.Forms.Label();
            this.panelLastCrop = new System.Windows.Forms.Panel();
            this.groupBoxStandHeight = new System.Windows.Forms.GroupBox();
            this.rbStandHeightNo = new System.Windows.Forms.RadioButton();
            this.rbStandHeightYes = new System.Windows.Forms.RadioButton();
            this.groupBoxStandDensity = new System.Windows.Forms.GroupBox();
            this.rbStandDensityPoor = new System.Windows.Forms.RadioButton();
            this.rbStandDensityFair = new System.Windows.Forms.RadioButton();
            this.rbStandDensityGood = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.labelCreditRange = new System.Windows.Forms.Label();
            this.labelCreditRangeNo = new System.Windows.Forms.Label();
            this.panelLastCrop.SuspendLayout();
            this.groupBoxStandHeight.SuspendLayout();
            this.groupBoxStandDensity.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonAccept
            // 
            this.buttonAccept.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAccept.Location = new System.Drawing.Point(275, 280);
            this.buttonAccept.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(75, 25);
            this.buttonAccept.TabIndex = 10;
            this.buttonAccept.Text = "Accept";
            this.toolTip1.SetToolTip(this.buttonAccept, "Run models and stay exit screen");
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(507, 280);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 20;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelYear
            // 
            this.labelYear.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelYear.Location = new System.Drawing.Point(95, 4);
            this.labelYear.Name = "labelYear";
            this.labelYear.Size = new System.Drawing.Size(360, 20);
            this.labelYear.TabIndex = 2;
            this.labelYear.Text = "1980";
            this.labelYear.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCrop
            // 
            this.labelCrop.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCrop.Location = new System.Drawing.Point(95, 25);
            this.labelCrop.Name = "labelCrop";
            this.labelCrop.Size = new System.Drawing.Size(500, 21);
            this.labelCrop.TabIndex = 3;
            this.labelCrop.Text = "Some crop";
            this.labelCrop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAdditionalN
            // 
            this.labelAdditionalN.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAdditionalN.Location = new System.Drawing.Point(23, 220);
            this.labelAdditionalN.Name = "labelAdditionalN";
            this.labelAdditionalN.Size = new System.Drawing.Size(261, 16);
            this.labelAdditionalN.TabIndex = 7;
            this.labelAdditionalN.Text = "Additional credit:";
            this.labelAdditionalN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelUnits
            // 
            this.labelUnits.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUnits.Location = new System.Drawing.Point(337, 198);
            this.labelUnits.Name = "labelUnits";
            this.labelUnits.Size = new System.Drawing.Size(52, 13);
            this.labelUnits.TabIndex = 9;
            this.labelUnits.Text = "lb/acre";
            this.labelUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonCalc
            // 
            this.buttonCalc.BackColor = System.Drawing.SystemColors.Info;
            this.buttonCalc.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCalc.Location = new System.Drawing.Point(12, 283);
            this.buttonCalc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCalc.Name = "buttonCalc";
            this.buttonCalc.Size = new System.Drawing.Size(75, 25);
            this.buttonCalc.TabIndex = 9;
            this.buttonCalc.Text = "Apply";
            this.toolTip1.SetToolTip(this.buttonCalc, "Run models and stay on screen");
            this.buttonCalc.UseVisualStyleBackColor = false;
            this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
            // 
            // labelThis
            // 
            this.labelThis.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelThis.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelThis.Location = new System.Drawing.Point(17, 27);
            this.labelThis.Name = "labelThis";
            this.labelThis.Size = new System.Drawing.Size(75, 16);
            this.labelThis.TabIndex = 29;
            this.labelThis.Text = "Crop:";
            this.labelThis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label3.Location = new System.Drawing.Point(17, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 20);
            this.label3.TabIndex = 28;
            this.label3.Text = "Crop Year:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelLegumeCreditN
            // 
            this.labelLegumeCreditN.BackColor = System.Drawing.SystemColors.Highlight;
            this.labelLegumeCreditN.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelLegumeCreditN.Location = new System.Drawing.Point(285, 245);
            this.labelLegumeCreditN.Name = "labelLegumeCreditN";
            this.labelLegumeCreditN.Size = new System.Drawing.Size(55, 22);
            this.labelLegumeCreditN.TabIndex = 6;
            this.labelLegumeCreditN.Text = "0";
            this.labelLegumeCreditN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(52, 248);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(231, 16);
            this.label7.TabIndex = 34;
            this.label7.Text = "1st year legume credit:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(285, 198);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 13);
            this.label4.TabIndex = 33;
            this.label4.Text = "N";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxAddLegCredit
            // 
            this.textBoxAddLegCredit.Location = new System.Drawing.Point(285, 217);
            this.textBoxAddLegCredit.MaxLength = 4;
            this.textBoxAddLegCredit.Name = "textBoxAddLegCredit";
            this.textBoxAddLegCredit.Size = new System.Drawing.Size(55, 22);
            this.textBoxAddLegCredit.TabIndex = 5;
            this.textBoxAddLegCredit.Text = "0";
            this.textBoxAddLegCredit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxAddLegCredit.TextChanged += new System.EventHandler(this.textBoxAddLegCredit_TextChanged);
            this.textBoxAddLegCredit.Leave += new System.EventHandler(this.textBoxAddLegCredit_Leave);
            this.textBoxAddLegCredit.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxAddLegCredit_Validating);
            // 
            // labelPrior
            // 
            this.labelPrior.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPrior.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelPrior.Location = new System.Drawing.Point(1, 50);
            this.labelPrior.Name = "labelPrior";
            this.labelPrior.Size = new System.Drawing.Size(91, 16);
            this.labelPrior.TabIndex = 38;
            this.labelPrior.Text = "Prior Crop:";
            this.labelPrior.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPriorCrop
            // 
            this.labelPriorCrop.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPriorCrop.Location = new System.Drawing.Point(95, 48);
            this.labelPriorCrop.Name = "labelPriorCrop";
            this.labelPriorCrop.Size = new System.Drawing.Size(500, 21);
            this.labelPriorCrop.TabIndex = 37;
            this.labelPriorCrop.Text = "Some prior crop";
            this.labelPriorCrop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelLastCrop
            // 
            this.panelLastCrop.Controls.Add(this.groupBoxStandHeight);
            this.panelLastCrop.Controls.Add(this.groupBoxStandDensity);
            this.panelLastCrop.Location = new System.Drawing.Point(18, 76);
            this.panelLastCrop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelLastCrop.Name = "panelLastCrop";
            this.panelLastCrop.Size = new System.Drawing.Size(564, 115);
            this.panelLastCrop.TabIndex = 0;
            // 
            // groupBoxStandHeight
            // 
            this.groupBoxStandHeight.Controls.Add(this.rbStandHeightNo);
            this.groupBoxStandHeight.Controls.Add(this.rbStandHeightYes);
            this.groupBoxStandHeight.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxStandHeight.Location = new System.Drawing.Point(271, 3);
            this.groupBoxStandHeight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxStandHeight.Name = "groupBoxStandHeight";
            this.groupBoxStandHeight.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxStandHeight.Size = new System.Drawing.Size(290, 110);
            this.groupBoxStandHeight.TabIndex = 1;
            this.groupBoxStandHeight.TabStop = false;
            this.groupBoxStandHeight.Text = "Is stand height greater than 8 inches at killing";
            // 
            // rbStandHeightNo
            // 
            this.rbStandHeightNo.AutoSize = true;
            this.rbStandHeightNo.Location = new System.Drawing.Point(185, 43);
            this.rbStandHeightNo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbStandHeightNo.Name = "rbStandHeightNo";
            this.rbStandHeightNo.Size = new System.Drawing.Size(42, 20);
            this.rbStandHeightNo.TabIndex = 4;
            this.rbStandHeightNo.TabStop = true;
            this.rbStandHeightNo.Text = "No";
            this.rbStandHeightNo.UseVisualStyleBackColor = true;
            this.rbStandHeightNo.CheckedChanged += new System.EventHandler(this.rbStandDensity_CheckedChanged);
            // 
            // rbStandHeightYes
            // 
            this.rbStandHeightYes.AutoSize = true;
            this.rbStandHeightYes.Location = new System.Drawing.Point(76, 43);
            this.rbStandHeightYes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbStandHeightYes.Name = "rbStandHeightYes";
            this.rbStandHeightYes.Size = new System.Drawing.Size(48, 20);
            this.rbStandHeightYes.TabIndex = 3;
            this.rbStandHeightYes.TabStop = true;
            this.rbStandHeightYes.Text = "Yes";
            this.rbStandHeightYes.UseVisualStyleBackColor = true;
            this.rbStandHeightYes.CheckedChanged += new System.EventHandler(this.rbStandDensity_CheckedChanged);
            // 
            // groupBoxStandDensity
            // 
            this.groupBoxStandDensity.Controls.Add(this.rbStandDensityPoor);
            this.groupBoxStandDensity.Controls.Add(this.rbStandDensityFair);
            this.groupBoxStandDensity.Controls.Add(this.rbStandDensityGood);
            this.groupBoxStandDensity.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxStandDensity.Location = new System.Drawing.Point(1, 3);
            this.groupBoxStandDensity.Name = "groupBoxStandDensity";
            this.groupBoxStandDensity.Size = new System.Drawing.Size(271, 110);
            this.groupBoxStandDensity.TabIndex = 0;
            this.groupBoxStandDensity.TabStop = false;
            this.groupBoxStandDensity.Text = "Stand density at killing of prior crop";
            // 
            // rbStandDensityPoor
            // 
            this.rbStandDensityPoor.AutoSize = true;
            this.rbStandDensityPoor.Location = new System.Drawing.Point(12, 74);
            this.rbStandDensityPoor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbStandDensityPoor.Name = "rbStandDensityPoor";
            this.rbStandDensityPoor.Size = new System.Drawing.Size(208, 20);
            this.rbStandDensityPoor.TabIndex = 2;
            this.rbStandDensityPoor.TabStop = true;
            this.rbStandDensityPoor.Text = "Poor - less than 1.5 plants/sq ft";
            this.rbStandDensityPoor.UseVisualStyleBackColor = true;
            this.rbStandDensityPoor.CheckedChanged += new System.EventHandler(this.rbStandDensity_CheckedChanged);
            // 
            // rbStandDensityFair
            // 
            this.rbStandDensityFair.AutoSize = true;
            this.rbStandDensityFair.Location = new System.Drawing.Point(12, 49);
            this.rbStandDensityFair.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbStandDensityFair.Name = "rbStandDensityFair";
            this.rbStandDensityFair.Size = new System.Drawing.Size(172, 20);
            this.rbStandDensityFair.TabIndex = 1;
            this.rbStandDensityFair.TabStop = true;
            this.rbStandDensityFair.Text = "Fair - 1.5 to 4 plants/sq ft";
            this.rbStandDensityFair.UseVisualStyleBackColor = true;
            this.rbStandDensityFair.CheckedChanged += new System.EventHandler(this.rbStandDensity_CheckedChanged);
            // 
            // rbStandDensityGood
            // 
            this.rbStandDensityGood.AutoSize = true;
            this.rbStandDensityGood.Location = new System.Drawing.Point(12, 24);
            this.rbStandDensityGood.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbStandDensityGood.Name = "rbStandDensityGood";
            this.rbStandDensityGood.Size = new System.Drawing.Size(217, 20);
            this.rbStandDensityGood.TabIndex = 0;
            this.rbStandDensityGood.TabStop = true;
            this.rbStandDensityGood.Text = "Good - Greater that 4 plants/sq ft";
            this.rbStandDensityGood.UseVisualStyleBackColor = true;
            this.rbStandDensityGood.CheckedChanged += new System.EventHandler(this.rbStandDensity_CheckedChanged);
            // 
            // labelCreditRange
            // 
            this.labelCreditRange.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCreditRange.Location = new System.Drawing.Point(282, 9);
            this.labelCreditRange.Name = "labelCreditRange";
            this.labelCreditRange.Size = new System.Drawing.Size(230, 39);
            this.labelCreditRange.TabIndex = 39;
            this.labelCreditRange.Text = "For a stand greater than 6\", the credit range is ";
            this.labelCreditRange.Visible = false;
            // 
            // labelCreditRangeNo
            // 
            this.labelCreditRangeNo.Location = new System.Drawing.Point(15, 192);
            this.labelCreditRangeNo.Name = "labelCreditRangeNo";
            this.labelCreditRangeNo.Size = new System.Drawing.Size(230, 19);
            this.labelCreditRangeNo.TabIndex = 40;
            this.labelCreditRangeNo.Text = "For a stand 6\" or less, the credit is  ";
            this.labelCreditRangeNo.Visible = false;
            // 
            // DialogLegumeCredit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 318);
            this.Controls.Add(this.labelCreditRangeNo);
            this.Controls.Add(this.labelPrior);
            this.Controls.Add(this.labelCreditRange);
            this.Controls.Add(this.labelPriorCrop);
            this.Controls.Add(this.textBoxAddLegCredit);
            this.Controls.Add(this.labelLegumeCreditN);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelThis);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonCalc);
            this.Controls.Add(this.panelLastCrop);
            this.Controls.Add(this.labelUnits);
            this.Controls.Add(this.labelAdditionalN);
            this.Controls.Add(this.labelCrop);
            this.Controls.Add(this.labelYear);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonAccept);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogLegumeCredit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Legume Credit";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogLegumeCredit_HelpButtonClicked);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DialogLegumeCredit_FormClosed);
            this.Load += new System.EventHandler(this.DialogLegumeCredit_Load);
            this.panelLastCrop.ResumeLayout(false);
            this.groupBoxStandHeight.ResumeLayout(false);
            this.groupBoxStandHeight.PerformLayout();
            this.groupBoxStandDensity.ResumeLayout(false);
            this.groupBoxStandDensity.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonAccept;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelYear;
        private System.Windows.Forms.Label labelCrop;
        private System.Windows.Forms.Label labelAdditionalN;
        private System.Windows.Forms.Label labelUnits;
        private System.Windows.Forms.Button buttonCalc;
        private System.Windows.Forms.Label labelThis;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelLegumeCreditN;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxAddLegCredit;
        private System.Windows.Forms.Label labelPrior;
        private System.Windows.Forms.Label labelPriorCrop;
        private System.Windows.Forms.Panel panelLastCrop;
        private System.Windows.Forms.GroupBox groupBoxStandHeight;
        private System.Windows.Forms.RadioButton rbStandHeightNo;
        private System.Windows.Forms.RadioButton rbStandHeightYes;
        private System.Windows.Forms.GroupBox groupBoxStandDensity;
        private System.Windows.Forms.RadioButton rbStandDensityPoor;
        private System.Windows.Forms.RadioButton rbStandDensityFair;
        private System.Windows.Forms.RadioButton rbStandDensityGood;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label labelCreditRangeNo;
        private System.Windows.Forms.Label labelCreditRange;
    }
}
