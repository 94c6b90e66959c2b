namespace SnapPlus.UI.ControlLibrary
{
    partial class DualListControl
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.listBoxUnselected = new System.Windows.Forms.ListBox();
            this.listBoxSelected = new System.Windows.Forms.ListBox();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonRemoveAll = new System.Windows.Forms.Button();
            this.buttonRemoveSelected = new System.Windows.Forms.Button();
            this.buttonAddAll = new System.Windows.Forms.Button();
            this.ButtonAddSelected = new System.Windows.Forms.Button();
            this.labelUnselected = new System.Windows.Forms.Label();
            this.labelSelected = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.panelSearch.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.listBoxUnselected, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.listBoxSelected, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelSearch, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelButtons, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelUnselected, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelSelected, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(409, 167);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // listBoxUnselected
            // 
            this.listBoxUnselected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxUnselected.FormattingEnabled = true;
            this.listBoxUnselected.Location = new System.Drawing.Point(3, 53);
            this.listBoxUnselected.Name = "listBoxUnselected";
            this.listBoxUnselected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxUnselected.Size = new System.Drawing.Size(162, 111);
            this.listBoxUnselected.TabIndex = 0;
            this.listBoxUnselected.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseMove);
            // 
            // listBoxSelected
            // 
            this.listBoxSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxSelected.FormattingEnabled = true;
            this.listBoxSelected.Location = new System.Drawing.Point(243, 33);
            this.listBoxSelected.Name = "listBoxSelected";
            this.tableLayoutPanel1.SetRowSpan(this.listBoxSelected, 2);
            this.listBoxSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxSelected.Size = new System.Drawing.Size(163, 131);
            this.listBoxSelected.TabIndex = 2;
            this.listBoxSelected.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseMove);
            // 
            // panelSearch
            // 
            this.panelSearch.AutoSize = true;
            this.panelSearch.Controls.Add(this.textBoxSearch);
            this.panelSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSearch.Location = new System.Drawing.Point(3, 30);
            this.panelSearch.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(162, 20);
            this.panelSearch.TabIndex = 39;
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSearch.ForeColor = System.Drawing.Color.DarkGray;
            this.textBoxSearch.Location = new System.Drawing.Point(0, 0);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(162, 20);
            this.textBoxSearch.TabIndex = 1;
            this.textBoxSearch.Text = "Search...";
            this.textBoxSearch.TextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);
            this.textBoxSearch.Enter += new System.EventHandler(this.textBoxSearch_Enter);
            this.textBoxSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSearch_KeyPress);
            this.textBoxSearch.Leave += new System.EventHandler(this.textBoxSearch_Leave);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonRemoveAll);
            this.panelButtons.Controls.Add(this.buttonRemoveSelected);
            this.panelButtons.Controls.Add(this.buttonAddAll);
            this.panelButtons.Controls.Add(this.ButtonAddSelected);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelButtons.Location = new System.Drawing.Point(171, 33);
            this.panelButtons.Name = "panelButtons";
            this.tableLayoutPanel1.SetRowSpan(this.panelButtons, 2);
            this.panelButtons.Size = new System.Drawing.Size(66, 131);
            this.panelButtons.TabIndex = 1;
            // 
            // buttonRemoveAll
            // 
            this.buttonRemoveAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRemoveAll.Location = new System.Drawing.Point(6, 92);
            this.buttonRemoveAll.Name = "buttonRemoveAll";
            this.buttonRemoveAll.Size = new System.Drawing.Size(55, 23);
            this.buttonRemoveAll.TabIndex = 3;
            this.buttonRemoveAll.Text = "<<";
            this.buttonRemoveAll.UseVisualStyleBackColor = true;
            this.buttonRemoveAll.Click += new System.EventHandler(this.buttonRemoveAll_Click);
            // 
            // buttonRemoveSelected
            // 
            this.buttonRemoveSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRemoveSelected.Location = new System.Drawing.Point(6, 64);
            this.buttonRemoveSelected.Name = "buttonRemoveSelected";
            this.buttonRemoveSelected.Size = new System.Drawing.Size(55, 23);
            this.buttonRemoveSelected.TabIndex = 2;
            this.buttonRemoveSelected.Text = "<";
            this.buttonRemoveSelected.UseVisualStyleBackColor = true;
            this.buttonRemoveSelected.Click += new System.EventHandler(this.buttonRemoveSelected_Click);
            // 
            // buttonAddAll
            // 
            this.buttonAddAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAddAll.Location = new System.Drawing.Point(6, 36);
            this.buttonAddAll.Name = "buttonAddAll";
            this.buttonAddAll.Size = new System.Drawing.Size(55, 23);
            this.buttonAddAll.TabIndex = 1;
            this.buttonAddAll.Text = ">>";
            this.buttonAddAll.UseVisualStyleBackColor = true;
            this.buttonAddAll.Click += new System.EventHandler(this.buttonAddAll_Click);
            // 
            // ButtonAddSelected
            // 
            this.ButtonAddSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ButtonAddSelected.Location = new System.Drawing.Point(6, 8);
            this.ButtonAddSelected.Name = "ButtonAddSelected";
            this.ButtonAddSelected.Size = new System.Drawing.Size(55, 23);
            this.ButtonAddSelected.TabIndex = 0;
            this.ButtonAddSelected.Text = ">";
            this.ButtonAddSelected.UseVisualStyleBackColor = true;
            this.ButtonAddSelected.Click += new System.EventHandler(this.ButtonAddSelected_Click);
            // 
            // labelUnselected
            // 
            this.labelUnselected.AutoSize = true;
            this.labelUnselected.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelUnselected.Location = new System.Drawing.Point(3, 17);
            this.labelUnselected.Name = "labelUnselected";
            this.labelUnselected.Size = new System.Drawing.Size(162, 13);
            this.labelUnselected.TabIndex = 36;
            this.labelUnselected.Text = "Unselected";
            // 
            // labelSelected
            // 
            this.labelSelected.AutoSize = true;
            this.labelSelected.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelSelected.Location = new System.Drawing.Point(243, 17);
            this.labelSelected.Name = "labelSelected";
            this.labelSelected.Size = new System.Drawing.Size(163, 13);
            this.labelSelected.TabIndex = 37;
            this.labelSelected.Text = "Selected";
            // 
            // DualListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DualListControl";
            this.Size = new System.Drawing.Size(409, 167);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ListBox listBoxUnselected;
        private System.Windows.Forms.ListBox listBoxSelected;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonRemoveAll;
        private System.Windows.Forms.Button buttonRemoveSelected;
        private System.Windows.Forms.Button buttonAddAll;
        private System.Windows.Forms.Button ButtonAddSelected;
        private System.Windows.Forms.Label labelUnselected;
        private System.Windows.Forms.Label labelSelected;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.TextBox textBoxSearch;
    }
}
