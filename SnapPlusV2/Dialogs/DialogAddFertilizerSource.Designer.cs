namespace SnapPlusV2.Dialogs
{
    using System;

    public partial class DialogAddFertilizerSource : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelCaption;
        private System.Windows.Forms.Label labelRequiredFert;
        private System.Windows.Forms.DataGridView dataGridViewFertilizer;
        private System.Windows.Forms.Label labelFertilizerType;
        private System.Windows.Forms.ComboBox comboBoxFertilizer;
        private System.Windows.Forms.Label labelFertilizerName;
        private System.Windows.Forms.TextBox textBoxFertilizerName;
        private System.Windows.Forms.Panel panelFooter;
        private System.Windows.Forms.Button buttonCancel;
        #region "Dispose"

            public TAddNutrientSourceOutput MyOutput { get; set; }
            public int CurrentCropYear
            {
                get { return _CurrentCropYear; }
                set
                {
                    if ((value > 1980) && (value < 2100))
                        _CurrentCropYear = value;
                    else
                        _CurrentCropYear = SnapPlus.GetData.Data.getCurrentCropYear();
                }
            }
            private bool IsBinding { get; set; }

        #endregion
        private bool IsNewSource { get; set; }
        private bool IsNewName { get; set; }
        private bool IsSolid { get; set; }
        private Guid FarmID { get; set; }
        private string className = "DialogAddFertilizerSource: ";
        private int _CurrentCropYear = 2020;
        private bool isNitrateFertilizer = false;
        private bool UseCheckBox = false;
        private string MyType { get; set; }
        public System.Collections.Generic.List<SnapPlus.DejaDAL.FertilizerSources> GridDataSource { get; set; }

        public System.Collections.Generic.List<string> TheSolids = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> TheLiquids = new System.Collections.Generic.List<string>();
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.GroupBox groupBoxIsSolid;
        private System.Windows.Forms.RadioButton radioButtonLiquid;
        private System.Windows.Forms.RadioButton radioButtonDry;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;

    #region "Windows Form Designer generated code"
            private System.Windows.Forms.DataGridViewTextBoxColumn PctN;
            private System.Windows.Forms.DataGridViewTextBoxColumn PctP2O5;
            private System.Windows.Forms.DataGridViewTextBoxColumn PctK2O;
            private System.Windows.Forms.DataGridViewTextBoxColumn PctS;
            private System.Windows.Forms.DataGridViewTextBoxColumn PctMg;
            private System.Windows.Forms.DataGridViewTextBoxColumn PctCa;
            private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDensity;
            private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNI;
            private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSR;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelCaption = new System.Windows.Forms.Label();
            this.labelRequiredFert = new System.Windows.Forms.Label();
            this.dataGridViewFertilizer = new System.Windows.Forms.DataGridView();
            this.PctN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PctP2O5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PctK2O = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PctS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PctMg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PctCa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDensity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelFertilizerType = new System.Windows.Forms.Label();
            this.comboBoxFertilizer = new System.Windows.Forms.ComboBox();
            this.labelFertilizerName = new System.Windows.Forms.Label();
            this.textBoxFertilizerName = new System.Windows.Forms.TextBox();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxIsSolid = new System.Windows.Forms.GroupBox();
            this.radioButtonLiquid = new System.Windows.Forms.RadioButton();
            this.radioButtonDry = new System.Windows.Forms.RadioButton();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFertilizer)).BeginInit();
            this.panelFooter.SuspendLayout();
            this.groupBoxIsSolid.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCaption
            // 
            this.labelCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCaption.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaption.Location = new System.Drawing.Point(0, 0);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(599, 50);
            this.labelCaption.TabIndex = 6;
            this.labelCaption.Text = "Enter new fertilizer source details";
            this.labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRequiredFert
            // 
            this.labelRequiredFert.AutoSize = true;
            this.labelRequiredFert.Location = new System.Drawing.Point(242, 151);
            this.labelRequiredFert.Name = "labelRequiredFert";
            this.labelRequiredFert.Size = new System.Drawing.Size(67, 16);
            this.labelRequiredFert.TabIndex = 19;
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
            this.ColumnDensity,
            this.ColumnNI,
            this.ColumnSR});
            this.dataGridViewFertilizer.Location = new System.Drawing.Point(23, 187);
            this.dataGridViewFertilizer.Name = "dataGridViewFertilizer";
            this.dataGridViewFertilizer.Size = new System.Drawing.Size(550, 80);
            this.dataGridViewFertilizer.TabIndex = 3;
            this.dataGridViewFertilizer.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFertilizer_CellClick);
            this.dataGridViewFertilizer.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFertilizer_CellEndEdit);
            this.dataGridViewFertilizer.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFertilizer_CellEndEdit);
            this.dataGridViewFertilizer.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewFertilizer_CellValidating);
            this.dataGridViewFertilizer.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFertilizer_CellValueChanged);
            this.dataGridViewFertilizer.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewFertilizer_ColumnHeaderMouseClick);
            this.dataGridViewFertilizer.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewFertilizer_DataError);
            // 
            // PctN
            // 
            this.PctN.DataPropertyName = "N";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.Format = "##0.#";
            dataGridViewCellStyle1.NullValue = "0";
            this.PctN.DefaultCellStyle = dataGridViewCellStyle1;
            this.PctN.HeaderText = "% N";
            this.PctN.Name = "PctN";
            this.PctN.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PctN.Width = 52;
            // 
            // PctP2O5
            // 
            this.PctP2O5.DataPropertyName = "P2O5";
            dataGridViewCellStyle2.Format = "##0.#";
            dataGridViewCellStyle2.NullValue = "0";
            this.PctP2O5.DefaultCellStyle = dataGridViewCellStyle2;
            this.PctP2O5.HeaderText = "% P2O5";
            this.PctP2O5.Name = "PctP2O5";
            this.PctP2O5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PctP2O5.Width = 52;
            // 
            // PctK2O
            // 
            this.PctK2O.DataPropertyName = "K2O";
            dataGridViewCellStyle3.Format = "##0.#";
            dataGridViewCellStyle3.NullValue = "0";
            this.PctK2O.DefaultCellStyle = dataGridViewCellStyle3;
            this.PctK2O.HeaderText = "% K2O";
            this.PctK2O.Name = "PctK2O";
            this.PctK2O.Width = 52;
            // 
            // PctS
            // 
            this.PctS.DataPropertyName = "S";
            dataGridViewCellStyle4.Format = "##0.#";
            dataGridViewCellStyle4.NullValue = "0";
            this.PctS.DefaultCellStyle = dataGridViewCellStyle4;
            this.PctS.HeaderText = "% S";
            this.PctS.Name = "PctS";
            this.PctS.Width = 52;
            // 
            // PctMg
            // 
            this.PctMg.DataPropertyName = "Mg";
            dataGridViewCellStyle5.Format = "##0.#";
            dataGridViewCellStyle5.NullValue = "0";
            this.PctMg.DefaultCellStyle = dataGridViewCellStyle5;
            this.PctMg.HeaderText = "% Mg";
            this.PctMg.Name = "PctMg";
            this.PctMg.Width = 52;
            // 
            // PctCa
            // 
            this.PctCa.DataPropertyName = "Ca";
            dataGridViewCellStyle6.Format = "##0.#";
            dataGridViewCellStyle6.NullValue = "0";
            this.PctCa.DefaultCellStyle = dataGridViewCellStyle6;
            this.PctCa.HeaderText = "% Ca";
            this.PctCa.Name = "PctCa";
            this.PctCa.Width = 52;
            // 
            // ColumnDensity
            // 
            this.ColumnDensity.DataPropertyName = "LiquidDensity";
            dataGridViewCellStyle7.Format = "##0.#";
            dataGridViewCellStyle7.NullValue = "1";
            this.ColumnDensity.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColumnDensity.HeaderText = "Density";
            this.ColumnDensity.Name = "ColumnDensity";
            this.ColumnDensity.Width = 68;
            // 
            // ColumnNI
            // 
            this.ColumnNI.HeaderText = "NI";
            this.ColumnNI.Name = "ColumnNI";
            this.ColumnNI.ReadOnly = true;
            this.ColumnNI.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnNI.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnNI.ToolTipText = "Nitrification Inhibitor";
            this.ColumnNI.Width = 52;
            // 
            // ColumnSR
            // 
            this.ColumnSR.HeaderText = "Slow Release";
            this.ColumnSR.Name = "ColumnSR";
            this.ColumnSR.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnSR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnSR.Width = 55;
            // 
            // labelFertilizerType
            // 
            this.labelFertilizerType.Location = new System.Drawing.Point(350, 119);
            this.labelFertilizerType.Name = "labelFertilizerType";
            this.labelFertilizerType.Size = new System.Drawing.Size(200, 24);
            this.labelFertilizerType.TabIndex = 17;
            this.labelFertilizerType.Text = "Select default formulation";
            this.labelFertilizerType.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // comboBoxFertilizer
            // 
            this.comboBoxFertilizer.FormattingEnabled = true;
            this.comboBoxFertilizer.Location = new System.Drawing.Point(353, 147);
            this.comboBoxFertilizer.Name = "comboBoxFertilizer";
            this.comboBoxFertilizer.Size = new System.Drawing.Size(200, 24);
            this.comboBoxFertilizer.TabIndex = 2;
            this.comboBoxFertilizer.SelectionChangeCommitted += new System.EventHandler(this.comboBoxFertilizer_SelectionChangeCommitted);
            // 
            // labelFertilizerName
            // 
            this.labelFertilizerName.Location = new System.Drawing.Point(42, 119);
            this.labelFertilizerName.Name = "labelFertilizerName";
            this.labelFertilizerName.Size = new System.Drawing.Size(200, 24);
            this.labelFertilizerName.TabIndex = 15;
            this.labelFertilizerName.Text = "Enter fertilizer name";
            this.labelFertilizerName.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // textBoxFertilizerName
            // 
            this.textBoxFertilizerName.Location = new System.Drawing.Point(42, 149);
            this.textBoxFertilizerName.Name = "textBoxFertilizerName";
            this.textBoxFertilizerName.Size = new System.Drawing.Size(200, 22);
            this.textBoxFertilizerName.TabIndex = 1;
            this.textBoxFertilizerName.Leave += new System.EventHandler(this.textBoxFertilizerName_Leave);
            // 
            // panelFooter
            // 
            this.panelFooter.Controls.Add(this.buttonCancel);
            this.panelFooter.Controls.Add(this.buttonOK);
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Location = new System.Drawing.Point(0, 307);
            this.panelFooter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new System.Drawing.Size(599, 40);
            this.panelFooter.TabIndex = 20;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(497, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 20;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(262, 5);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBoxIsSolid
            // 
            this.groupBoxIsSolid.Controls.Add(this.radioButtonLiquid);
            this.groupBoxIsSolid.Controls.Add(this.radioButtonDry);
            this.groupBoxIsSolid.Location = new System.Drawing.Point(209, 55);
            this.groupBoxIsSolid.Name = "groupBoxIsSolid";
            this.groupBoxIsSolid.Size = new System.Drawing.Size(176, 44);
            this.groupBoxIsSolid.TabIndex = 0;
            this.groupBoxIsSolid.TabStop = false;
            this.groupBoxIsSolid.Text = "This fertilizer is:";
            // 
            // radioButtonLiquid
            // 
            this.radioButtonLiquid.AutoSize = true;
            this.radioButtonLiquid.Location = new System.Drawing.Point(101, 18);
            this.radioButtonLiquid.Name = "radioButtonLiquid";
            this.radioButtonLiquid.Size = new System.Drawing.Size(60, 20);
            this.radioButtonLiquid.TabIndex = 1;
            this.radioButtonLiquid.Text = "Liquid";
            this.radioButtonLiquid.UseVisualStyleBackColor = true;
            this.radioButtonLiquid.CheckedChanged += new System.EventHandler(this.radioButton_CheckChanged);
            // 
            // radioButtonDry
            // 
            this.radioButtonDry.AutoSize = true;
            this.radioButtonDry.Checked = true;
            this.radioButtonDry.Location = new System.Drawing.Point(7, 18);
            this.radioButtonDry.Name = "radioButtonDry";
            this.radioButtonDry.Size = new System.Drawing.Size(46, 20);
            this.radioButtonDry.TabIndex = 0;
            this.radioButtonDry.TabStop = true;
            this.radioButtonDry.Text = "Dry";
            this.radioButtonDry.UseVisualStyleBackColor = true;
            this.radioButtonDry.CheckedChanged += new System.EventHandler(this.radioButton_CheckChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "N";
            this.dataGridViewTextBoxColumn1.HeaderText = "% N";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.Width = 50;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "P2O5";
            this.dataGridViewTextBoxColumn2.HeaderText = "% P2O5";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.Width = 50;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "K2O";
            this.dataGridViewTextBoxColumn3.HeaderText = "% K2O";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 50;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "S";
            this.dataGridViewTextBoxColumn4.HeaderText = "% S";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Width = 50;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "Mg";
            this.dataGridViewTextBoxColumn5.HeaderText = "% Mg";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Width = 50;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "Ca";
            this.dataGridViewTextBoxColumn6.HeaderText = "% Ca";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.Width = 50;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "LiquidDensity";
            this.dataGridViewTextBoxColumn7.HeaderText = "Density";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.Width = 70;
            // 
            // DialogAddFertilizerSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(599, 347);
            this.Controls.Add(this.groupBoxIsSolid);
            this.Controls.Add(this.panelFooter);
            this.Controls.Add(this.labelRequiredFert);
            this.Controls.Add(this.dataGridViewFertilizer);
            this.Controls.Add(this.labelFertilizerType);
            this.Controls.Add(this.comboBoxFertilizer);
            this.Controls.Add(this.labelFertilizerName);
            this.Controls.Add(this.textBoxFertilizerName);
            this.Controls.Add(this.labelCaption);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogAddFertilizerSource";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Fertilizer Source";
            this.TopMost = true;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogAddNutrientSource_HelpButtonClicked);
            this.Load += new System.EventHandler(this.DialogAddFertilizerSource_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogAddFertilizerSource_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFertilizer)).EndInit();
            this.panelFooter.ResumeLayout(false);
            this.groupBoxIsSolid.ResumeLayout(false);
            this.groupBoxIsSolid.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
