namespace SnapPlusV2.Dialogs
{
    partial class DialogMrtnData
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonAccept = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonShowMRTNTable = new System.Windows.Forms.Button();
            this.labelCropYear = new System.Windows.Forms.Label();
            this.labelCropName = new System.Windows.Forms.Label();
            this.labelMrtnRatio = new System.Windows.Forms.Label();
            this.comboBoxPriceRatio = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxRangePoint = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonCalc = new System.Windows.Forms.Button();
            this.labelYear = new System.Windows.Forms.Label();
            this.labelCrop = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelNPrice = new System.Windows.Forms.Label();
            this.labelCornPrice = new System.Windows.Forms.Label();
            this.labelPriceRatio = new System.Windows.Forms.Label();
            this.TextBoxPriceCorn = new System.Windows.Forms.TextBox();
            this.labelPriceRatioCalc = new System.Windows.Forms.Label();
            this.TextBoxPriceN = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelRecN = new System.Windows.Forms.Label();
            this.labelUnits = new System.Windows.Forms.Label();
            this.labelYieldPotentialName = new System.Windows.Forms.Label();
            this.labelYieldPotential = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonAccept
            // 
            this.buttonAccept.Location = new System.Drawing.Point(186, 329);
            this.buttonAccept.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(75, 25);
            this.buttonAccept.TabIndex = 10;
            this.buttonAccept.Text = "Accept";
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(347, 329);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 20;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonShowMRTNTable
            // 
            this.buttonShowMRTNTable.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonShowMRTNTable.Location = new System.Drawing.Point(350, 244);
            this.buttonShowMRTNTable.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonShowMRTNTable.Name = "buttonShowMRTNTable";
            this.buttonShowMRTNTable.Size = new System.Drawing.Size(65, 60);
            this.buttonShowMRTNTable.TabIndex = 4;
            this.buttonShowMRTNTable.Text = " Show \r\nMRTN\r\nTable";
            this.buttonShowMRTNTable.UseVisualStyleBackColor = false;
            this.buttonShowMRTNTable.Click += new System.EventHandler(this.buttonShowMRTNTable_Click);
            // 
            // labelCropYear
            // 
            this.labelCropYear.Font = new System.Drawing.Font("Arial Black", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCropYear.Location = new System.Drawing.Point(123, 5);
            this.labelCropYear.Name = "labelCropYear";
            this.labelCropYear.Size = new System.Drawing.Size(303, 20);
            this.labelCropYear.TabIndex = 4;
            this.labelCropYear.Text = "labelFieldAndYear";
            this.labelCropYear.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCropName
            // 
            this.labelCropName.Font = new System.Drawing.Font("Arial Black", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCropName.Location = new System.Drawing.Point(123, 27);
            this.labelCropName.Name = "labelCropName";
            this.labelCropName.Size = new System.Drawing.Size(299, 18);
            this.labelCropName.TabIndex = 5;
            this.labelCropName.Text = "labelCrop";
            this.labelCropName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMrtnRatio
            // 
            this.labelMrtnRatio.AutoSize = true;
            this.labelMrtnRatio.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMrtnRatio.Location = new System.Drawing.Point(65, 250);
            this.labelMrtnRatio.Name = "labelMrtnRatio";
            this.labelMrtnRatio.Size = new System.Drawing.Size(123, 16);
            this.labelMrtnRatio.TabIndex = 7;
            this.labelMrtnRatio.Text = "MRTN Price Ratio:";
            this.labelMrtnRatio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxPriceRatio
            // 
            this.comboBoxPriceRatio.BackColor = System.Drawing.SystemColors.Info;
            this.comboBoxPriceRatio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPriceRatio.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBoxPriceRatio.FormattingEnabled = true;
            this.comboBoxPriceRatio.Location = new System.Drawing.Point(190, 246);
            this.comboBoxPriceRatio.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxPriceRatio.Name = "comboBoxPriceRatio";
            this.comboBoxPriceRatio.Size = new System.Drawing.Size(67, 24);
            this.comboBoxPriceRatio.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(259, 250);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "* required";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(259, 281);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 16);
            this.label2.TabIndex = 12;
            this.label2.Text = "* required";
            // 
            // comboBoxRangePoint
            // 
            this.comboBoxRangePoint.BackColor = System.Drawing.SystemColors.Info;
            this.comboBoxRangePoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRangePoint.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBoxRangePoint.FormattingEnabled = true;
            this.comboBoxRangePoint.Location = new System.Drawing.Point(190, 277);
            this.comboBoxRangePoint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxRangePoint.Name = "comboBoxRangePoint";
            this.comboBoxRangePoint.Size = new System.Drawing.Size(67, 24);
            this.comboBoxRangePoint.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(58, 281);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(131, 16);
            this.label3.TabIndex = 10;
            this.label3.Text = "MRTN Range Point:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonCalc
            // 
            this.buttonCalc.BackColor = System.Drawing.SystemColors.Info;
            this.buttonCalc.Location = new System.Drawing.Point(12, 329);
            this.buttonCalc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCalc.Name = "buttonCalc";
            this.buttonCalc.Size = new System.Drawing.Size(75, 25);
            this.buttonCalc.TabIndex = 9;
            this.buttonCalc.Text = "Calc";
            this.buttonCalc.UseVisualStyleBackColor = false;
            this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
            // 
            // labelYear
            // 
            this.labelYear.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelYear.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelYear.Location = new System.Drawing.Point(43, 5);
            this.labelYear.Name = "labelYear";
            this.labelYear.Size = new System.Drawing.Size(75, 20);
            this.labelYear.TabIndex = 26;
            this.labelYear.Text = "Crop Year:";
            this.labelYear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCrop
            // 
            this.labelCrop.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCrop.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelCrop.Location = new System.Drawing.Point(43, 27);
            this.labelCrop.Name = "labelCrop";
            this.labelCrop.Size = new System.Drawing.Size(75, 16);
            this.labelCrop.TabIndex = 27;
            this.labelCrop.Text = "Crop:";
            this.labelCrop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.labelMessage);
            this.panel1.Controls.Add(this.labelNPrice);
            this.panel1.Controls.Add(this.labelCornPrice);
            this.panel1.Controls.Add(this.labelPriceRatio);
            this.panel1.Controls.Add(this.TextBoxPriceCorn);
            this.panel1.Controls.Add(this.labelPriceRatioCalc);
            this.panel1.Controls.Add(this.TextBoxPriceN);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Location = new System.Drawing.Point(24, 69);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(386, 118);
            this.panel1.TabIndex = 0;
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(3, 2);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(378, 38);
            this.labelMessage.TabIndex = 25;
            this.labelMessage.Text = "Entering a price for N and corn will calculate a rounded value for price ratio. S" +
    "ee Extension Pub A2809(vers) for more details.";
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNPrice
            // 
            this.labelNPrice.Location = new System.Drawing.Point(31, 46);
            this.labelNPrice.Name = "labelNPrice";
            this.labelNPrice.Size = new System.Drawing.Size(87, 39);
            this.labelNPrice.TabIndex = 26;
            this.labelNPrice.Text = "N price in $/lb (optional)";
            this.labelNPrice.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelCornPrice
            // 
            this.labelCornPrice.Location = new System.Drawing.Point(136, 46);
            this.labelCornPrice.Name = "labelCornPrice";
            this.labelCornPrice.Size = new System.Drawing.Size(121, 37);
            this.labelCornPrice.TabIndex = 27;
            this.labelCornPrice.Text = "Corn price in $/bushel (optional)";
            this.labelCornPrice.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelPriceRatio
            // 
            this.labelPriceRatio.Location = new System.Drawing.Point(269, 46);
            this.labelPriceRatio.Name = "labelPriceRatio";
            this.labelPriceRatio.Size = new System.Drawing.Size(76, 39);
            this.labelPriceRatio.TabIndex = 28;
            this.labelPriceRatio.Text = "Calculated price ratio";
            this.labelPriceRatio.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // TextBoxPriceCorn
            // 
            this.TextBoxPriceCorn.Location = new System.Drawing.Point(172, 89);
            this.TextBoxPriceCorn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TextBoxPriceCorn.Name = "TextBoxPriceCorn";
            this.TextBoxPriceCorn.Size = new System.Drawing.Size(46, 22);
            this.TextBoxPriceCorn.TabIndex = 1;
            this.TextBoxPriceCorn.TextChanged += new System.EventHandler(this.TextBoxCalcChanged);
            // 
            // labelPriceRatioCalc
            // 
            this.labelPriceRatioCalc.BackColor = System.Drawing.SystemColors.Highlight;
            this.labelPriceRatioCalc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPriceRatioCalc.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.labelPriceRatioCalc.Location = new System.Drawing.Point(286, 88);
            this.labelPriceRatioCalc.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.labelPriceRatioCalc.Name = "labelPriceRatioCalc";
            this.labelPriceRatioCalc.Size = new System.Drawing.Size(43, 22);
            this.labelPriceRatioCalc.TabIndex = 2;
            this.labelPriceRatioCalc.Text = "?";
            this.labelPriceRatioCalc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TextBoxPriceN
            // 
            this.TextBoxPriceN.Location = new System.Drawing.Point(49, 88);
            this.TextBoxPriceN.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TextBoxPriceN.Name = "TextBoxPriceN";
            this.TextBoxPriceN.Size = new System.Drawing.Size(46, 22);
            this.TextBoxPriceN.TabIndex = 0;
            this.TextBoxPriceN.TextChanged += new System.EventHandler(this.TextBoxCalcChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(128, 93);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(13, 13);
            this.label5.TabIndex = 30;
            this.label5.Text = "/";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(241, 91);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(19, 20);
            this.label6.TabIndex = 31;
            this.label6.Text = "=";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(191, 193);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 30;
            this.label4.Text = "N";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(38, 216);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(150, 16);
            this.label7.TabIndex = 31;
            this.label7.Text = "UW Recommendation:";
            // 
            // labelRecN
            // 
            this.labelRecN.BackColor = System.Drawing.SystemColors.Highlight;
            this.labelRecN.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelRecN.Location = new System.Drawing.Point(191, 213);
            this.labelRecN.Name = "labelRecN";
            this.labelRecN.Size = new System.Drawing.Size(49, 22);
            this.labelRecN.TabIndex = 1;
            this.labelRecN.Text = "Nrec";
            this.labelRecN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelUnits
            // 
            this.labelUnits.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUnits.Location = new System.Drawing.Point(240, 193);
            this.labelUnits.Name = "labelUnits";
            this.labelUnits.Size = new System.Drawing.Size(52, 13);
            this.labelUnits.TabIndex = 33;
            this.labelUnits.Text = "lb/acre";
            this.labelUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelYieldPotentialName
            // 
            this.labelYieldPotentialName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelYieldPotentialName.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelYieldPotentialName.Location = new System.Drawing.Point(0, 46);
            this.labelYieldPotentialName.Name = "labelYieldPotentialName";
            this.labelYieldPotentialName.Size = new System.Drawing.Size(119, 16);
            this.labelYieldPotentialName.TabIndex = 35;
            this.labelYieldPotentialName.Text = "Soil yield potential:";
            this.labelYieldPotentialName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelYieldPotentialName.Visible = false;
            // 
            // labelYieldPotential
            // 
            this.labelYieldPotential.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelYieldPotential.Location = new System.Drawing.Point(123, 46);
            this.labelYieldPotential.Name = "labelYieldPotential";
            this.labelYieldPotential.Size = new System.Drawing.Size(265, 18);
            this.labelYieldPotential.TabIndex = 34;
            this.labelYieldPotential.Text = "labelYieldPotential";
            this.labelYieldPotential.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.labelYieldPotential, "Yield potential of Soil");
            this.labelYieldPotential.Visible = false;
            // 
            // DialogMrtnData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 366);
            this.Controls.Add(this.labelYieldPotentialName);
            this.Controls.Add(this.labelYieldPotential);
            this.Controls.Add(this.labelUnits);
            this.Controls.Add(this.labelRecN);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelCrop);
            this.Controls.Add(this.labelYear);
            this.Controls.Add(this.buttonCalc);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxRangePoint);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxPriceRatio);
            this.Controls.Add(this.labelMrtnRatio);
            this.Controls.Add(this.labelCropName);
            this.Controls.Add(this.labelCropYear);
            this.Controls.Add(this.buttonShowMRTNTable);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonAccept);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogMrtnData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit MRTN Information";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogMrtnData_HelpButtonClicked);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DialogMrtnData_FormClosed);
            this.Load += new System.EventHandler(this.DialogMrtnData_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogMrtnData_HelpRequested);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Button buttonAccept;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonShowMRTNTable;
        private System.Windows.Forms.Label labelCropYear;
        private System.Windows.Forms.Label labelCropName;
        private System.Windows.Forms.Label labelMrtnRatio;
        private System.Windows.Forms.ComboBox comboBoxPriceRatio;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxRangePoint;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonCalc;
        private System.Windows.Forms.Label labelYear;
        private System.Windows.Forms.Label labelCrop;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Label labelNPrice;
        private System.Windows.Forms.Label labelCornPrice;
        private System.Windows.Forms.Label labelPriceRatio;
        private System.Windows.Forms.TextBox TextBoxPriceCorn;
        private System.Windows.Forms.Label labelPriceRatioCalc;
        private System.Windows.Forms.TextBox TextBoxPriceN;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelRecN;
        private System.Windows.Forms.Label labelUnits;
        private System.Windows.Forms.Label labelYieldPotentialName;
        private System.Windows.Forms.Label labelYieldPotential;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
