namespace SnapPlusV2.Dialogs
{
	partial class DialogSplitField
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogSplitField));
            this.panelFooter = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelRight = new System.Windows.Forms.Panel();
            this.labelBackup = new System.Windows.Forms.Label();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.labelInfo = new System.Windows.Forms.Label();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelApply = new System.Windows.Forms.Panel();
            this.checkBoxCopyField = new System.Windows.Forms.CheckBox();
            this.buttonApply = new System.Windows.Forms.Button();
            this.labelSplit = new System.Windows.Forms.Label();
            this.numericUpDownSplit = new System.Windows.Forms.NumericUpDown();
            this.labelSize = new System.Windows.Forms.Label();
            this.labelAcres = new System.Windows.Forms.Label();
            this.labelSelect = new System.Windows.Forms.Label();
            this.comboBoxName = new System.Windows.Forms.ComboBox();
            this.labelFarm = new System.Windows.Forms.Label();
            this.labelCopy = new System.Windows.Forms.Label();
            this.panelFooter.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.panelApply.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSplit)).BeginInit();
            this.SuspendLayout();
            // 
            // panelFooter
            // 
            this.panelFooter.Controls.Add(this.labelCopy);
            this.panelFooter.Controls.Add(this.buttonClose);
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Location = new System.Drawing.Point(0, 352);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new System.Drawing.Size(701, 40);
            this.panelFooter.TabIndex = 0;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.buttonClose.Location = new System.Drawing.Point(614, 6);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 20;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.labelBackup);
            this.panelRight.Controls.Add(this.panelInfo);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(306, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(395, 352);
            this.panelRight.TabIndex = 2;
            // 
            // labelBackup
            // 
            this.labelBackup.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelBackup.Location = new System.Drawing.Point(0, 0);
            this.labelBackup.Name = "labelBackup";
            this.labelBackup.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.labelBackup.Size = new System.Drawing.Size(395, 87);
            this.labelBackup.TabIndex = 7;
            this.labelBackup.Text = "Consider making a snapshot of your farm before continuing, to reduce the risk of data loss.";
            this.labelBackup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelInfo
            // 
            this.panelInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelInfo.Controls.Add(this.labelInfo);
            this.panelInfo.Location = new System.Drawing.Point(10, 95);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(373, 220);
            this.panelInfo.TabIndex = 6;
            // 
            // labelInfo
            // 
            this.labelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInfo.Location = new System.Drawing.Point(0, 0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelInfo.Size = new System.Drawing.Size(369, 216);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = resources.GetString("labelInfo.Text");
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.panelApply);
            this.panelLeft.Controls.Add(this.labelSelect);
            this.panelLeft.Controls.Add(this.comboBoxName);
            this.panelLeft.Controls.Add(this.labelFarm);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(306, 352);
            this.panelLeft.TabIndex = 1;
            // 
            // panelApply
            // 
            this.panelApply.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelApply.Controls.Add(this.checkBoxCopyField);
            this.panelApply.Controls.Add(this.buttonApply);
            this.panelApply.Controls.Add(this.labelSplit);
            this.panelApply.Controls.Add(this.numericUpDownSplit);
            this.panelApply.Controls.Add(this.labelSize);
            this.panelApply.Controls.Add(this.labelAcres);
            this.panelApply.Location = new System.Drawing.Point(10, 95);
            this.panelApply.Name = "panelApply";
            this.panelApply.Size = new System.Drawing.Size(285, 220);
            this.panelApply.TabIndex = 1;
            // 
            // checkBoxCopyField
            // 
            this.checkBoxCopyField.AutoSize = true;
            this.checkBoxCopyField.Location = new System.Drawing.Point(121, 193);
            this.checkBoxCopyField.Name = "checkBoxCopyField";
            this.checkBoxCopyField.Size = new System.Drawing.Size(84, 20);
            this.checkBoxCopyField.TabIndex = 11;
            this.checkBoxCopyField.Text = "Copy field";
            this.checkBoxCopyField.UseVisualStyleBackColor = true;
            this.checkBoxCopyField.Visible = false;
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(103, 159);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 25);
            this.buttonApply.TabIndex = 10;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // labelSplit
            // 
            this.labelSplit.Location = new System.Drawing.Point(9, 69);
            this.labelSplit.Name = "labelSplit";
            this.labelSplit.Size = new System.Drawing.Size(265, 25);
            this.labelSplit.TabIndex = 8;
            this.labelSplit.Text = "Select the number of fields after split.";
            this.labelSplit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // numericUpDownSplit
            // 
            this.numericUpDownSplit.Location = new System.Drawing.Point(103, 97);
            this.numericUpDownSplit.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownSplit.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownSplit.Name = "numericUpDownSplit";
            this.numericUpDownSplit.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownSplit.TabIndex = 1;
            this.numericUpDownSplit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownSplit.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // labelSize
            // 
            this.labelSize.Location = new System.Drawing.Point(181, 22);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new System.Drawing.Size(75, 25);
            this.labelSize.TabIndex = 6;
            this.labelSize.Text = "99.99";
            this.labelSize.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelAcres
            // 
            this.labelAcres.Location = new System.Drawing.Point(28, 22);
            this.labelAcres.Name = "labelAcres";
            this.labelAcres.Size = new System.Drawing.Size(147, 25);
            this.labelAcres.TabIndex = 5;
            this.labelAcres.Text = "Field size in acres: ";
            this.labelAcres.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // labelSelect
            // 
            this.labelSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSelect.Location = new System.Drawing.Point(0, 35);
            this.labelSelect.Name = "labelSelect";
            this.labelSelect.Size = new System.Drawing.Size(306, 25);
            this.labelSelect.TabIndex = 2;
            this.labelSelect.Text = "Select field to split";
            this.labelSelect.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // comboBoxName
            // 
            this.comboBoxName.FormattingEnabled = true;
            this.comboBoxName.Location = new System.Drawing.Point(53, 63);
            this.comboBoxName.Name = "comboBoxName";
            this.comboBoxName.Size = new System.Drawing.Size(195, 24);
            this.comboBoxName.TabIndex = 0;
            this.comboBoxName.SelectedIndexChanged += new System.EventHandler(this.comboBoxName_SelectedIndexChanged);
            // 
            // labelFarm
            // 
            this.labelFarm.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFarm.Location = new System.Drawing.Point(0, 0);
            this.labelFarm.Name = "labelFarm";
            this.labelFarm.Size = new System.Drawing.Size(306, 35);
            this.labelFarm.TabIndex = 0;
            this.labelFarm.Text = "Farm Name";
            this.labelFarm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCopy
            // 
            this.labelCopy.AutoSize = true;
            this.labelCopy.Location = new System.Drawing.Point(40, 15);
            this.labelCopy.Name = "labelCopy";
            this.labelCopy.Size = new System.Drawing.Size(129, 16);
            this.labelCopy.TabIndex = 21;
            this.labelCopy.Text = "Making 100 copies...";
            this.labelCopy.Visible = false;
            // 
            // DialogSplitField
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(701, 392);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelFooter);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogSplitField";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Split Field";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogSplitField_HelpButtonClicked);
            this.Load += new System.EventHandler(this.DialogSplitField_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogSplitField_HelpRequested);
            this.panelFooter.ResumeLayout(false);
            this.panelFooter.PerformLayout();
            this.panelRight.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.panelApply.ResumeLayout(false);
            this.panelApply.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSplit)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
	}
}
