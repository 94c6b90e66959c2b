namespace SnapPlusV2.Dialogs
{
   partial class DialogAddNutrientSource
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogAddNutrientSource));
         this.panelHeader = new System.Windows.Forms.Panel();
         this.labelCaption = new System.Windows.Forms.Label();
         this.panelFooter = new System.Windows.Forms.Panel();
         this.buttonCancel = new System.Windows.Forms.Button();
         this.buttonOK = new System.Windows.Forms.Button();
         this.tabControlMain = new System.Windows.Forms.TabControl();
         this.tabPageManure = new System.Windows.Forms.TabPage();
         this.labelRequiredManure = new System.Windows.Forms.Label();
         this.dataGridViewManure = new System.Windows.Forms.DataGridView();
         this.ColumnNSurface = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnNIncorp = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnP2O5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnK2O = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnS = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnDM = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnDate = new SnapPlus.UI.CustomColumn.CalendarColumn();
         this.labelNutrientType = new System.Windows.Forms.Label();
         this.comboBoxManureGroup = new System.Windows.Forms.ComboBox();
         this.labelSourceName = new System.Windows.Forms.Label();
         this.textBoxManureName = new System.Windows.Forms.TextBox();
         this.tabPageFertilizer = new System.Windows.Forms.TabPage();
         this.labelRequiredFert = new System.Windows.Forms.Label();
         this.dataGridViewFertilizer = new System.Windows.Forms.DataGridView();
         this.PctN = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.PctP2O5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.PctK2O = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.PctS = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.PctMg = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.PctCa = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnDensity = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.labelFertilizerType = new System.Windows.Forms.Label();
         this.comboBoxFertilizer = new System.Windows.Forms.ComboBox();
         this.labelFertilizerName = new System.Windows.Forms.Label();
         this.textBoxFertilizerName = new System.Windows.Forms.TextBox();
         this.tabPageError = new System.Windows.Forms.TabPage();
         this.tabPageLime = new System.Windows.Forms.TabPage();
         this.label1 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.comboBox1 = new System.Windows.Forms.ComboBox();
         this.label3 = new System.Windows.Forms.Label();
         this.textBox1 = new System.Windows.Forms.TextBox();
         this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
         this.panelHeader.SuspendLayout();
         this.panelFooter.SuspendLayout();
         this.tabControlMain.SuspendLayout();
         this.tabPageManure.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dataGridViewManure)).BeginInit();
         this.tabPageFertilizer.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFertilizer)).BeginInit();
         this.tabPageLime.SuspendLayout();
         this.SuspendLayout();
         // 
         // panelHeader
         // 
         this.panelHeader.Controls.Add(this.labelCaption);
         this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelHeader.Location = new System.Drawing.Point(0, 0);
         this.panelHeader.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.panelHeader.Name = "panelHeader";
         this.panelHeader.Size = new System.Drawing.Size(584, 50);
         this.panelHeader.TabIndex = 0;
         // 
         // labelCaption
         // 
         this.labelCaption.Dock = System.Windows.Forms.DockStyle.Fill;
         this.labelCaption.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelCaption.Location = new System.Drawing.Point(0, 0);
         this.labelCaption.Name = "labelCaption";
         this.labelCaption.Size = new System.Drawing.Size(584, 50);
         this.labelCaption.TabIndex = 5;
         this.labelCaption.Text = "Enter new source details";
         this.labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // panelFooter
         // 
         this.panelFooter.Controls.Add(this.buttonCancel);
         this.panelFooter.Controls.Add(this.buttonOK);
         this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.panelFooter.Location = new System.Drawing.Point(0, 263);
         this.panelFooter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.panelFooter.Name = "panelFooter";
         this.panelFooter.Size = new System.Drawing.Size(584, 40);
         this.panelFooter.TabIndex = 1;
         // 
         // buttonCancel
         // 
         this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.buttonCancel.Location = new System.Drawing.Point(482, 5);
         this.buttonCancel.Name = "buttonCancel";
         this.buttonCancel.Size = new System.Drawing.Size(75, 25);
         this.buttonCancel.TabIndex = 1;
         this.buttonCancel.Text = "Cancel";
         this.buttonCancel.UseVisualStyleBackColor = true;
         // 
         // buttonOK
         // 
         this.buttonOK.Location = new System.Drawing.Point(255, 5);
         this.buttonOK.Name = "buttonOK";
         this.buttonOK.Size = new System.Drawing.Size(75, 25);
         this.buttonOK.TabIndex = 0;
         this.buttonOK.Text = "OK";
         this.buttonOK.UseVisualStyleBackColor = true;
         this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
         // 
         // tabControlMain
         // 
         this.tabControlMain.Controls.Add(this.tabPageManure);
         this.tabControlMain.Controls.Add(this.tabPageFertilizer);
         this.tabControlMain.Controls.Add(this.tabPageError);
         this.tabControlMain.Controls.Add(this.tabPageLime);
         this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tabControlMain.Location = new System.Drawing.Point(0, 50);
         this.tabControlMain.Name = "tabControlMain";
         this.tabControlMain.SelectedIndex = 0;
         this.tabControlMain.Size = new System.Drawing.Size(584, 213);
         this.tabControlMain.TabIndex = 2;
         // 
         // tabPageManure
         // 
         this.tabPageManure.BackColor = System.Drawing.SystemColors.Control;
         this.tabPageManure.Controls.Add(this.labelRequiredManure);
         this.tabPageManure.Controls.Add(this.dataGridViewManure);
         this.tabPageManure.Controls.Add(this.labelNutrientType);
         this.tabPageManure.Controls.Add(this.comboBoxManureGroup);
         this.tabPageManure.Controls.Add(this.labelSourceName);
         this.tabPageManure.Controls.Add(this.textBoxManureName);
         this.tabPageManure.Location = new System.Drawing.Point(4, 25);
         this.tabPageManure.Name = "tabPageManure";
         this.tabPageManure.Padding = new System.Windows.Forms.Padding(3);
         this.tabPageManure.Size = new System.Drawing.Size(576, 184);
         this.tabPageManure.TabIndex = 0;
         this.tabPageManure.Text = "Manure";
         // 
         // labelRequiredManure
         // 
         this.labelRequiredManure.AutoSize = true;
         this.labelRequiredManure.Location = new System.Drawing.Point(240, 45);
         this.labelRequiredManure.Name = "labelRequiredManure";
         this.labelRequiredManure.Size = new System.Drawing.Size(67, 16);
         this.labelRequiredManure.TabIndex = 14;
         this.labelRequiredManure.Text = "(Required)";
         // 
         // dataGridViewManure
         // 
         this.dataGridViewManure.AllowUserToAddRows = false;
         this.dataGridViewManure.AllowUserToDeleteRows = false;
         this.dataGridViewManure.AllowUserToResizeColumns = false;
         this.dataGridViewManure.AllowUserToResizeRows = false;
         this.dataGridViewManure.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.dataGridViewManure.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnNSurface,
            this.ColumnNIncorp,
            this.ColumnP2O5,
            this.ColumnK2O,
            this.ColumnS,
            this.ColumnDM,
            this.ColumnDate});
         this.dataGridViewManure.Location = new System.Drawing.Point(21, 81);
         this.dataGridViewManure.Name = "dataGridViewManure";
         this.dataGridViewManure.RowHeadersWidth = 30;
         this.dataGridViewManure.Size = new System.Drawing.Size(535, 80);
         this.dataGridViewManure.TabIndex = 7;
         this.dataGridViewManure.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewManure_CellClick);
         this.dataGridViewManure.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFertilizer_CellEndEdit);
         this.dataGridViewManure.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFertilizer_CellEndEdit);
         this.dataGridViewManure.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewFertilizer_CellValidating);
         this.dataGridViewManure.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewManure_DataError);
         // 
         // ColumnNSurface
         // 
         this.ColumnNSurface.DataPropertyName = "N_UnincorpAvail1";
         this.ColumnNSurface.HeaderText = "N Surface";
         this.ColumnNSurface.Name = "ColumnNSurface";
         this.ColumnNSurface.Width = 60;
         // 
         // ColumnNIncorp
         // 
         this.ColumnNIncorp.DataPropertyName = "N_IncorpAvail1";
         this.ColumnNIncorp.HeaderText = "N Incorp";
         this.ColumnNIncorp.Name = "ColumnNIncorp";
         this.ColumnNIncorp.Width = 60;
         // 
         // ColumnP2O5
         // 
         this.ColumnP2O5.DataPropertyName = "P2O5_UnincorpAvail1";
         this.ColumnP2O5.HeaderText = "P2O5";
         this.ColumnP2O5.Name = "ColumnP2O5";
         this.ColumnP2O5.Width = 60;
         // 
         // ColumnK2O
         // 
         this.ColumnK2O.DataPropertyName = "K2O_UnincorpAvail1";
         this.ColumnK2O.HeaderText = "K2O";
         this.ColumnK2O.Name = "ColumnK2O";
         this.ColumnK2O.Width = 60;
         // 
         // ColumnS
         // 
         this.ColumnS.DataPropertyName = "S_UnincorpAvail1";
         this.ColumnS.HeaderText = "S";
         this.ColumnS.Name = "ColumnS";
         this.ColumnS.Width = 60;
         // 
         // ColumnDM
         // 
         this.ColumnDM.DataPropertyName = "pctDryMatter";
         this.ColumnDM.HeaderText = "% Dry Matter";
         this.ColumnDM.Name = "ColumnDM";
         this.ColumnDM.Width = 60;
         // 
         // ColumnDate
         // 
         this.ColumnDate.HeaderText = "Analysis Date";
         this.ColumnDate.Name = "ColumnDate";
         this.ColumnDate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
         this.ColumnDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
         this.ColumnDate.Width = 150;
         // 
         // labelNutrientType
         // 
         this.labelNutrientType.Location = new System.Drawing.Point(332, 13);
         this.labelNutrientType.Name = "labelNutrientType";
         this.labelNutrientType.Size = new System.Drawing.Size(200, 24);
         this.labelNutrientType.TabIndex = 6;
         this.labelNutrientType.Text = "Nutrient Type";
         this.labelNutrientType.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         // 
         // comboBoxManureGroup
         // 
         this.comboBoxManureGroup.FormattingEnabled = true;
         this.comboBoxManureGroup.Location = new System.Drawing.Point(335, 41);
         this.comboBoxManureGroup.Name = "comboBoxManureGroup";
         this.comboBoxManureGroup.Size = new System.Drawing.Size(200, 24);
         this.comboBoxManureGroup.TabIndex = 5;
         this.comboBoxManureGroup.SelectionChangeCommitted += new System.EventHandler(this.comboBoxManureGroup_SelectedIndexChanged);
         // 
         // labelSourceName
         // 
         this.labelSourceName.Location = new System.Drawing.Point(39, 13);
         this.labelSourceName.Name = "labelSourceName";
         this.labelSourceName.Size = new System.Drawing.Size(200, 24);
         this.labelSourceName.TabIndex = 4;
         this.labelSourceName.Text = "My Nutrient Name";
         this.labelSourceName.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         // 
         // textBoxManureName
         // 
         this.textBoxManureName.Location = new System.Drawing.Point(40, 43);
         this.textBoxManureName.Name = "textBoxManureName";
         this.textBoxManureName.Size = new System.Drawing.Size(200, 22);
         this.textBoxManureName.TabIndex = 3;
         this.toolTip1.SetToolTip(this.textBoxManureName, "Enter a new name or select an existing name.");
         // 
         // tabPageFertilizer
         // 
         this.tabPageFertilizer.BackColor = System.Drawing.SystemColors.Control;
         this.tabPageFertilizer.Controls.Add(this.labelRequiredFert);
         this.tabPageFertilizer.Controls.Add(this.dataGridViewFertilizer);
         this.tabPageFertilizer.Controls.Add(this.labelFertilizerType);
         this.tabPageFertilizer.Controls.Add(this.comboBoxFertilizer);
         this.tabPageFertilizer.Controls.Add(this.labelFertilizerName);
         this.tabPageFertilizer.Controls.Add(this.textBoxFertilizerName);
         this.tabPageFertilizer.Location = new System.Drawing.Point(4, 25);
         this.tabPageFertilizer.Name = "tabPageFertilizer";
         this.tabPageFertilizer.Padding = new System.Windows.Forms.Padding(3);
         this.tabPageFertilizer.Size = new System.Drawing.Size(576, 184);
         this.tabPageFertilizer.TabIndex = 1;
         this.tabPageFertilizer.Text = "Fertilizer";
         // 
         // labelRequiredFert
         // 
         this.labelRequiredFert.AutoSize = true;
         this.labelRequiredFert.Location = new System.Drawing.Point(240, 45);
         this.labelRequiredFert.Name = "labelRequiredFert";
         this.labelRequiredFert.Size = new System.Drawing.Size(67, 16);
         this.labelRequiredFert.TabIndex = 13;
         this.labelRequiredFert.Text = "(Required)";
         // 
         // dataGridViewFertilizer
         // 
         this.dataGridViewFertilizer.AllowUserToAddRows = false;
         this.dataGridViewFertilizer.AllowUserToDeleteRows = false;
         this.dataGridViewFertilizer.AllowUserToResizeColumns = false;
         this.dataGridViewFertilizer.AllowUserToResizeRows = false;
         this.dataGridViewFertilizer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.dataGridViewFertilizer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PctN,
            this.PctP2O5,
            this.PctK2O,
            this.PctS,
            this.PctMg,
            this.PctCa,
            this.ColumnDensity});
         this.dataGridViewFertilizer.Location = new System.Drawing.Point(21, 81);
         this.dataGridViewFertilizer.Name = "dataGridViewFertilizer";
         this.dataGridViewFertilizer.Size = new System.Drawing.Size(535, 80);
         this.dataGridViewFertilizer.TabIndex = 12;
         this.dataGridViewFertilizer.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFertilizer_CellEndEdit);
         this.dataGridViewFertilizer.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFertilizer_CellEndEdit);
         this.dataGridViewFertilizer.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFertilizer_CellValidated);
         this.dataGridViewFertilizer.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewFertilizer_CellValidating);
         this.dataGridViewFertilizer.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewManure_DataError);
         // 
         // PctN
         // 
         this.PctN.DataPropertyName = "N";
         this.PctN.HeaderText = "% N";
         this.PctN.Name = "PctN";
         this.PctN.Width = 70;
         // 
         // PctP2O5
         // 
         this.PctP2O5.DataPropertyName = "P2O5";
         this.PctP2O5.HeaderText = "% P2O5";
         this.PctP2O5.Name = "PctP2O5";
         this.PctP2O5.Width = 70;
         // 
         // PctK2O
         // 
         this.PctK2O.DataPropertyName = "K2O";
         this.PctK2O.HeaderText = "% K2O";
         this.PctK2O.Name = "PctK2O";
         this.PctK2O.Width = 70;
         // 
         // PctS
         // 
         this.PctS.DataPropertyName = "S";
         this.PctS.HeaderText = "% S";
         this.PctS.Name = "PctS";
         this.PctS.Width = 70;
         // 
         // PctMg
         // 
         this.PctMg.DataPropertyName = "Mg";
         this.PctMg.HeaderText = "% Mg";
         this.PctMg.Name = "PctMg";
         this.PctMg.Width = 70;
         // 
         // PctCa
         // 
         this.PctCa.DataPropertyName = "Ca";
         this.PctCa.HeaderText = "% Ca";
         this.PctCa.Name = "PctCa";
         this.PctCa.Width = 70;
         // 
         // ColumnDensity
         // 
         this.ColumnDensity.DataPropertyName = "LiquidDensity";
         this.ColumnDensity.HeaderText = "Density";
         this.ColumnDensity.Name = "ColumnDensity";
         this.ColumnDensity.Width = 70;
         // 
         // labelFertilizerType
         // 
         this.labelFertilizerType.Location = new System.Drawing.Point(333, 13);
         this.labelFertilizerType.Name = "labelFertilizerType";
         this.labelFertilizerType.Size = new System.Drawing.Size(200, 24);
         this.labelFertilizerType.TabIndex = 11;
         this.labelFertilizerType.Text = "Fertilizer Type";
         this.labelFertilizerType.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         // 
         // comboBoxFertilizer
         // 
         this.comboBoxFertilizer.FormattingEnabled = true;
         this.comboBoxFertilizer.Location = new System.Drawing.Point(336, 41);
         this.comboBoxFertilizer.Name = "comboBoxFertilizer";
         this.comboBoxFertilizer.Size = new System.Drawing.Size(200, 24);
         this.comboBoxFertilizer.TabIndex = 10;
         this.comboBoxFertilizer.SelectionChangeCommitted += new System.EventHandler(this.comboBoxFertilizer_SelectedIndexChanged);
         // 
         // labelFertilizerName
         // 
         this.labelFertilizerName.Location = new System.Drawing.Point(40, 13);
         this.labelFertilizerName.Name = "labelFertilizerName";
         this.labelFertilizerName.Size = new System.Drawing.Size(200, 24);
         this.labelFertilizerName.TabIndex = 9;
         this.labelFertilizerName.Text = "My Fertilizer Name";
         this.labelFertilizerName.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         // 
         // textBoxFertilizerName
         // 
         this.textBoxFertilizerName.Location = new System.Drawing.Point(40, 43);
         this.textBoxFertilizerName.Name = "textBoxFertilizerName";
         this.textBoxFertilizerName.Size = new System.Drawing.Size(200, 22);
         this.textBoxFertilizerName.TabIndex = 8;
         this.toolTip1.SetToolTip(this.textBoxFertilizerName, "Enter a new name or select an existing name.");
         // 
         // tabPageError
         // 
         this.tabPageError.BackColor = System.Drawing.SystemColors.Control;
         this.tabPageError.Location = new System.Drawing.Point(4, 25);
         this.tabPageError.Name = "tabPageError";
         this.tabPageError.Padding = new System.Windows.Forms.Padding(3);
         this.tabPageError.Size = new System.Drawing.Size(576, 184);
         this.tabPageError.TabIndex = 2;
         this.tabPageError.Text = "Error";
         // 
         // tabPageLime
         // 
         this.tabPageLime.BackColor = System.Drawing.SystemColors.Control;
         this.tabPageLime.Controls.Add(this.label1);
         this.tabPageLime.Controls.Add(this.label2);
         this.tabPageLime.Controls.Add(this.comboBox1);
         this.tabPageLime.Controls.Add(this.label3);
         this.tabPageLime.Controls.Add(this.textBox1);
         this.tabPageLime.Location = new System.Drawing.Point(4, 25);
         this.tabPageLime.Name = "tabPageLime";
         this.tabPageLime.Padding = new System.Windows.Forms.Padding(3);
         this.tabPageLime.Size = new System.Drawing.Size(576, 184);
         this.tabPageLime.TabIndex = 3;
         this.tabPageLime.Text = "Lime";
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(241, 98);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(67, 16);
         this.label1.TabIndex = 19;
         this.label1.Text = "(Required)";
         // 
         // label2
         // 
         this.label2.Location = new System.Drawing.Point(333, 66);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(200, 24);
         this.label2.TabIndex = 18;
         this.label2.Text = "Lime NI Range";
         this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         // 
         // comboBox1
         // 
         this.comboBox1.FormattingEnabled = true;
         this.comboBox1.Location = new System.Drawing.Point(336, 94);
         this.comboBox1.Name = "comboBox1";
         this.comboBox1.Size = new System.Drawing.Size(200, 24);
         this.comboBox1.TabIndex = 17;
         // 
         // label3
         // 
         this.label3.Location = new System.Drawing.Point(40, 66);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(200, 24);
         this.label3.TabIndex = 16;
         this.label3.Text = "My Lime Name";
         this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         // 
         // textBox1
         // 
         this.textBox1.Location = new System.Drawing.Point(41, 96);
         this.textBox1.Name = "textBox1";
         this.textBox1.Size = new System.Drawing.Size(200, 22);
         this.textBox1.TabIndex = 15;
         this.toolTip1.SetToolTip(this.textBox1, "Enter a new name or select an existing name.");
         // 
         // DialogAddNutrientSource
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(584, 303);
         this.Controls.Add(this.tabControlMain);
         this.Controls.Add(this.panelFooter);
         this.Controls.Add(this.panelHeader);
         this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.HelpButton = true;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "DialogAddNutrientSource";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Add a Nutrient Source Dialog";
         this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogAddNutrientSource_HelpButtonClicked);
         this.Load += new System.EventHandler(this.DialogAddNutrientSource_Load);
         this.panelHeader.ResumeLayout(false);
         this.panelFooter.ResumeLayout(false);
         this.tabControlMain.ResumeLayout(false);
         this.tabPageManure.ResumeLayout(false);
         this.tabPageManure.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dataGridViewManure)).EndInit();
         this.tabPageFertilizer.ResumeLayout(false);
         this.tabPageFertilizer.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFertilizer)).EndInit();
         this.tabPageLime.ResumeLayout(false);
         this.tabPageLime.PerformLayout();
         this.ResumeLayout(false);
      }

      private System.Windows.Forms.Panel panelHeader;
      private System.Windows.Forms.Panel panelFooter;
      private System.Windows.Forms.TabControl tabControlMain;
      private System.Windows.Forms.TabPage tabPageManure;
      private System.Windows.Forms.DataGridView dataGridViewManure;
      private System.Windows.Forms.Label labelNutrientType;
      private System.Windows.Forms.ComboBox comboBoxManureGroup;
      private System.Windows.Forms.Label labelSourceName;
      private System.Windows.Forms.TextBox textBoxManureName;
      private System.Windows.Forms.TabPage tabPageFertilizer;
      private System.Windows.Forms.Label labelCaption;
      private System.Windows.Forms.Button buttonCancel;
      private System.Windows.Forms.Button buttonOK;
      private System.Windows.Forms.Label labelRequiredManure;
      private System.Windows.Forms.Label labelRequiredFert;
      private System.Windows.Forms.DataGridView dataGridViewFertilizer;
      private System.Windows.Forms.Label labelFertilizerType;
      private System.Windows.Forms.ComboBox comboBoxFertilizer;
      private System.Windows.Forms.Label labelFertilizerName;
      private System.Windows.Forms.TextBox textBoxFertilizerName;
      private System.Windows.Forms.TabPage tabPageError;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNSurface;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNIncorp;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnP2O5;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnK2O;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnS;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDM;
      private SnapPlus.UI.CustomColumn.CalendarColumn ColumnDate;
      private System.Windows.Forms.ToolTip toolTip1;
      private System.Windows.Forms.DataGridViewTextBoxColumn PctN;
      private System.Windows.Forms.DataGridViewTextBoxColumn PctP2O5;
      private System.Windows.Forms.DataGridViewTextBoxColumn PctK2O;
      private System.Windows.Forms.DataGridViewTextBoxColumn PctS;
      private System.Windows.Forms.DataGridViewTextBoxColumn PctMg;
      private System.Windows.Forms.DataGridViewTextBoxColumn PctCa;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDensity;
      private System.Windows.Forms.TabPage tabPageLime;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.ComboBox comboBox1;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.TextBox textBox1;
   }
}
