namespace SnapPlusV2.FieldChannelGully
{
    partial class ManageFieldProblems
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageFieldProblems));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelHeader = new System.Windows.Forms.Label();
            this.buttonWinterPractices = new System.Windows.Forms.Button();
            this.buttonFieldDelete = new System.Windows.Forms.Button();
            this.buttonFieldAdd = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.FieldName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Problem = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.StartYear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FixedYear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FieldNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AlphaNumericName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelHeader);
            this.panel1.Controls.Add(this.buttonWinterPractices);
            this.panel1.Controls.Add(this.buttonFieldDelete);
            this.panel1.Controls.Add(this.buttonFieldAdd);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(663, 60);
            this.panel1.TabIndex = 1;
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.Location = new System.Drawing.Point(223, 20);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(193, 32);
            this.labelHeader.TabIndex = 32;
            this.labelHeader.Text = "Field problems";
            // 
            // buttonWinterPractices
            // 
            this.buttonWinterPractices.BackColor = System.Drawing.SystemColors.Control;
            this.buttonWinterPractices.Image = ((System.Drawing.Image)(resources.GetObject("buttonWinterPractices.Image")));
            this.buttonWinterPractices.Location = new System.Drawing.Point(625, 28);
            this.buttonWinterPractices.Name = "buttonWinterPractices";
            this.buttonWinterPractices.Size = new System.Drawing.Size(26, 26);
            this.buttonWinterPractices.TabIndex = 31;
            this.toolTip1.SetToolTip(this.buttonWinterPractices, "View selected row notes");
            this.buttonWinterPractices.UseVisualStyleBackColor = false;
            this.buttonWinterPractices.Visible = false;
            // 
            // buttonFieldDelete
            // 
            this.buttonFieldDelete.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFieldDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonFieldDelete.Image")));
            this.buttonFieldDelete.Location = new System.Drawing.Point(57, 28);
            this.buttonFieldDelete.Name = "buttonFieldDelete";
            this.buttonFieldDelete.Size = new System.Drawing.Size(26, 26);
            this.buttonFieldDelete.TabIndex = 5;
            this.toolTip1.SetToolTip(this.buttonFieldDelete, "Delete selected");
            this.buttonFieldDelete.UseVisualStyleBackColor = true;
            this.buttonFieldDelete.Click += new System.EventHandler(this.buttonFieldDelete_Click);
            // 
            // buttonFieldAdd
            // 
            this.buttonFieldAdd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFieldAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonFieldAdd.Image")));
            this.buttonFieldAdd.Location = new System.Drawing.Point(25, 28);
            this.buttonFieldAdd.Name = "buttonFieldAdd";
            this.buttonFieldAdd.Size = new System.Drawing.Size(26, 26);
            this.buttonFieldAdd.TabIndex = 4;
            this.toolTip1.SetToolTip(this.buttonFieldAdd, "Add a record");
            this.buttonFieldAdd.UseVisualStyleBackColor = true;
            this.buttonFieldAdd.Click += new System.EventHandler(this.buttonFieldAdd_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonClose);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 328);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(663, 40);
            this.panel2.TabIndex = 2;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(576, 6);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 20;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FieldName,
            this.Problem,
            this.StartYear,
            this.FixedYear,
            this.FieldNotes,
            this.AlphaNumericName});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.Location = new System.Drawing.Point(0, 60);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 20;
            this.dataGridView1.Size = new System.Drawing.Size(663, 268);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseClick);
            this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewFields_ColumnHeaderMouseClick);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // 
            // FieldName
            // 
            this.FieldName.DataPropertyName = "FieldName";
            this.FieldName.HeaderText = "Field Name";
            this.FieldName.Name = "FieldName";
            this.FieldName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.FieldName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Problem
            // 
            this.Problem.DataPropertyName = "Problem";
            this.Problem.HeaderText = "Problem";
            this.Problem.Name = "Problem";
            this.Problem.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Problem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Problem.Width = 200;
            // 
            // StartYear
            // 
            this.StartYear.DataPropertyName = "StartYear";
            this.StartYear.HeaderText = "Start year";
            this.StartYear.Name = "StartYear";
            // 
            // FixedYear
            // 
            this.FixedYear.DataPropertyName = "FixedYear";
            this.FixedYear.HeaderText = "Year fixed";
            this.FixedYear.Name = "FixedYear";
            // 
            // FieldNotes
            // 
            this.FieldNotes.DataPropertyName = "Notes";
            this.FieldNotes.HeaderText = "Notes";
            this.FieldNotes.Name = "FieldNotes";
            this.FieldNotes.ToolTipText = "Click to view notes";
            // 
            // AlphaNumericName
            // 
            this.AlphaNumericName.DataPropertyName = "AlphaNumericName";
            this.AlphaNumericName.HeaderText = "Sort Name";
            this.AlphaNumericName.Name = "AlphaNumericName";
            this.AlphaNumericName.ReadOnly = true;
            this.AlphaNumericName.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "FieldName";
            this.dataGridViewTextBoxColumn1.HeaderText = "Field Name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "ProblemName";
            this.dataGridViewTextBoxColumn2.HeaderText = "Problem";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Problem.StartYear";
            this.dataGridViewTextBoxColumn3.HeaderText = "Start Year";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "Problem.FixedYear";
            this.dataGridViewTextBoxColumn4.HeaderText = "Year fixed";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "Problem.Notes";
            this.dataGridViewTextBoxColumn5.HeaderText = "Notes";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "Sort Name";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Visible = false;
            // 
            // ManageFieldProblems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(663, 368);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.HelpButton = true;
            this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManageFieldProblems";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Record your field problems";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ManageFieldProblems_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ManageFieldProblems_FormClosing);
            this.Load += new System.EventHandler(this.ManageFieldProblems_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.Button buttonFieldDelete;
        private System.Windows.Forms.Button buttonFieldAdd;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonWinterPractices;
        private System.Windows.Forms.DataGridViewComboBoxColumn FieldName;
        private System.Windows.Forms.DataGridViewComboBoxColumn Problem;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartYear;
        private System.Windows.Forms.DataGridViewTextBoxColumn FixedYear;
        private System.Windows.Forms.DataGridViewTextBoxColumn FieldNotes;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlphaNumericName;
        private System.Windows.Forms.Label labelHeader;
    }
}
