namespace SnapPlusV2.Tabs
{
    partial class UserControlSubFarm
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlSubFarm));
            this.panelSubfarmLeft = new System.Windows.Forms.Panel();
            this.dualListControlSubfarmFields = new SnapPlus.UI.ControlLibrary.DualListControl();
            this.panelSubfarmSpacerLeft = new System.Windows.Forms.Panel();
            this.checkBoxMaximizeDualList = new System.Windows.Forms.CheckBox();
            this.labelSubfarmSelectFields = new System.Windows.Forms.Label();
            this.panelSubfarmHeader = new System.Windows.Forms.Panel();
            this.comboBoxSelectSubFarm = new System.Windows.Forms.ComboBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.labelSubfarmSelected = new System.Windows.Forms.Label();
            this.panelSubfarmRight = new System.Windows.Forms.Panel();
            this.textBoxNotes = new System.Windows.Forms.TextBox();
            this.panelSubfarmSpacerRight = new System.Windows.Forms.Panel();
            this.checkBoxMaximizeNotes = new System.Windows.Forms.CheckBox();
            this.labelSubfarmNotes = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelSubfarmLeft.SuspendLayout();
            this.panelSubfarmSpacerLeft.SuspendLayout();
            this.panelSubfarmHeader.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panelSubfarmRight.SuspendLayout();
            this.panelSubfarmSpacerRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSubfarmLeft
            // 
            this.panelSubfarmLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSubfarmLeft.Controls.Add(this.dualListControlSubfarmFields);
            this.panelSubfarmLeft.Controls.Add(this.panelSubfarmSpacerLeft);
            this.panelSubfarmLeft.Controls.Add(this.labelSubfarmSelectFields);
            this.panelSubfarmLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSubfarmLeft.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSubfarmLeft.Location = new System.Drawing.Point(0, 68);
            this.panelSubfarmLeft.Margin = new System.Windows.Forms.Padding(9, 10, 9, 10);
            this.panelSubfarmLeft.Name = "panelSubfarmLeft";
            this.panelSubfarmLeft.Padding = new System.Windows.Forms.Padding(9, 10, 9, 10);
            this.panelSubfarmLeft.Size = new System.Drawing.Size(420, 747);
            this.panelSubfarmLeft.TabIndex = 1;
            // 
            // dualListControlSubfarmFields
            // 
            this.dualListControlSubfarmFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.dualListControlSubfarmFields.Enabled = false;
            this.dualListControlSubfarmFields.EnableToolTips = false;
            this.dualListControlSubfarmFields.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dualListControlSubfarmFields.Location = new System.Drawing.Point(9, 103);
            this.dualListControlSubfarmFields.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.dualListControlSubfarmFields.Name = "dualListControlSubfarmFields";
            this.dualListControlSubfarmFields.Size = new System.Drawing.Size(398, 315);
            this.dualListControlSubfarmFields.TabIndex = 1;
            this.dualListControlSubfarmFields.OnSelectedListChanged += new SnapPlus.UI.ControlLibrary.DualListControl.SelectedListChanged(this.dualListControlSubfarmFields_OnSelectedListChanged);
            // 
            // panelSubfarmSpacerLeft
            // 
            this.panelSubfarmSpacerLeft.Controls.Add(this.checkBoxMaximizeDualList);
            this.panelSubfarmSpacerLeft.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSubfarmSpacerLeft.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSubfarmSpacerLeft.Location = new System.Drawing.Point(9, 60);
            this.panelSubfarmSpacerLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelSubfarmSpacerLeft.Name = "panelSubfarmSpacerLeft";
            this.panelSubfarmSpacerLeft.Size = new System.Drawing.Size(398, 43);
            this.panelSubfarmSpacerLeft.TabIndex = 0;
            // 
            // checkBoxMaximizeDualList
            // 
            this.checkBoxMaximizeDualList.AutoSize = true;
            this.checkBoxMaximizeDualList.Location = new System.Drawing.Point(22, 14);
            this.checkBoxMaximizeDualList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxMaximizeDualList.Name = "checkBoxMaximizeDualList";
            this.checkBoxMaximizeDualList.Size = new System.Drawing.Size(83, 20);
            this.checkBoxMaximizeDualList.TabIndex = 0;
            this.checkBoxMaximizeDualList.Text = "Maximize";
            this.toolTip1.SetToolTip(this.checkBoxMaximizeDualList, "Resize fields dual list to fill screen");
            this.checkBoxMaximizeDualList.UseVisualStyleBackColor = true;
            this.checkBoxMaximizeDualList.CheckedChanged += new System.EventHandler(this.checkBoxFillLeft_CheckedChanged);
            // 
            // labelSubfarmSelectFields
            // 
            this.labelSubfarmSelectFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSubfarmSelectFields.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSubfarmSelectFields.Location = new System.Drawing.Point(9, 10);
            this.labelSubfarmSelectFields.Name = "labelSubfarmSelectFields";
            this.labelSubfarmSelectFields.Size = new System.Drawing.Size(398, 50);
            this.labelSubfarmSelectFields.TabIndex = 67;
            this.labelSubfarmSelectFields.Text = "Selected fields for subfarm '...'";
            this.labelSubfarmSelectFields.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelSubfarmHeader
            // 
            this.panelSubfarmHeader.Controls.Add(this.comboBoxSelectSubFarm);
            this.panelSubfarmHeader.Controls.Add(this.buttonAdd);
            this.panelSubfarmHeader.Controls.Add(this.buttonDelete);
            this.panelSubfarmHeader.Controls.Add(this.toolStrip1);
            this.panelSubfarmHeader.Controls.Add(this.buttonEdit);
            this.panelSubfarmHeader.Controls.Add(this.labelSubfarmSelected);
            this.panelSubfarmHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSubfarmHeader.Location = new System.Drawing.Point(0, 0);
            this.panelSubfarmHeader.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelSubfarmHeader.Name = "panelSubfarmHeader";
            this.panelSubfarmHeader.Size = new System.Drawing.Size(1123, 68);
            this.panelSubfarmHeader.TabIndex = 0;
            // 
            // comboBoxSelectSubFarm
            // 
            this.comboBoxSelectSubFarm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelectSubFarm.FormattingEnabled = true;
            this.comboBoxSelectSubFarm.Location = new System.Drawing.Point(80, 27);
            this.comboBoxSelectSubFarm.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxSelectSubFarm.Name = "comboBoxSelectSubFarm";
            this.comboBoxSelectSubFarm.Size = new System.Drawing.Size(206, 24);
            this.comboBoxSelectSubFarm.Sorted = true;
            this.comboBoxSelectSubFarm.TabIndex = 1;
            this.toolTip1.SetToolTip(this.comboBoxSelectSubFarm, "Select Subfarm");
            this.comboBoxSelectSubFarm.SelectionChangeCommitted += new System.EventHandler(this.comboBoxSelectSubFarm_SelectionChangeCommitted);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.Location = new System.Drawing.Point(49, 26);
            this.buttonAdd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(26, 26);
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonAdd, "Add new subfarm");
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonSubFarmAdd_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.Location = new System.Drawing.Point(347, 26);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(26, 26);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonDelete, "Delete selected subfarm");
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonSubFarmDelete_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAdd,
            this.toolStripButtonEdit,
            this.toolStripSeparator1,
            this.toolStripButtonDelete});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(87, 25);
            this.toolStrip1.TabIndex = 58;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            // 
            // toolStripButtonAdd
            // 
            this.toolStripButtonAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAdd.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAdd.Image")));
            this.toolStripButtonAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAdd.Name = "toolStripButtonAdd";
            this.toolStripButtonAdd.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAdd.Text = "toolStripButton1";
            // 
            // toolStripButtonEdit
            // 
            this.toolStripButtonEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEdit.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEdit.Image")));
            this.toolStripButtonEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEdit.Name = "toolStripButtonEdit";
            this.toolStripButtonEdit.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonEdit.Text = "toolStripButton2";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDelete.Image")));
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDelete.Text = "toolStripButton3";
            // 
            // buttonEdit
            // 
            this.buttonEdit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
            this.buttonEdit.Location = new System.Drawing.Point(291, 26);
            this.buttonEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(26, 26);
            this.buttonEdit.TabIndex = 2;
            this.buttonEdit.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonEdit, "Edit subfarm name");
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEditName_Click);
            // 
            // labelSubfarmSelected
            // 
            this.labelSubfarmSelected.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSubfarmSelected.Location = new System.Drawing.Point(80, 2);
            this.labelSubfarmSelected.Name = "labelSubfarmSelected";
            this.labelSubfarmSelected.Size = new System.Drawing.Size(206, 23);
            this.labelSubfarmSelected.TabIndex = 52;
            this.labelSubfarmSelected.Text = "Select Subfarm";
            this.labelSubfarmSelected.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // panelSubfarmRight
            // 
            this.panelSubfarmRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSubfarmRight.Controls.Add(this.textBoxNotes);
            this.panelSubfarmRight.Controls.Add(this.panelSubfarmSpacerRight);
            this.panelSubfarmRight.Controls.Add(this.labelSubfarmNotes);
            this.panelSubfarmRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSubfarmRight.Location = new System.Drawing.Point(420, 68);
            this.panelSubfarmRight.Margin = new System.Windows.Forms.Padding(9, 10, 9, 10);
            this.panelSubfarmRight.Name = "panelSubfarmRight";
            this.panelSubfarmRight.Padding = new System.Windows.Forms.Padding(9, 10, 9, 10);
            this.panelSubfarmRight.Size = new System.Drawing.Size(703, 747);
            this.panelSubfarmRight.TabIndex = 2;
            // 
            // textBoxNotes
            // 
            this.textBoxNotes.Location = new System.Drawing.Point(9, 148);
            this.textBoxNotes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxNotes.Multiline = true;
            this.textBoxNotes.Name = "textBoxNotes";
            this.textBoxNotes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxNotes.Size = new System.Drawing.Size(681, 255);
            this.textBoxNotes.TabIndex = 1;
            this.textBoxNotes.Leave += new System.EventHandler(this.textBoxNotes_Leave);
            // 
            // panelSubfarmSpacerRight
            // 
            this.panelSubfarmSpacerRight.Controls.Add(this.checkBoxMaximizeNotes);
            this.panelSubfarmSpacerRight.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSubfarmSpacerRight.Location = new System.Drawing.Point(9, 60);
            this.panelSubfarmSpacerRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelSubfarmSpacerRight.Name = "panelSubfarmSpacerRight";
            this.panelSubfarmSpacerRight.Size = new System.Drawing.Size(681, 88);
            this.panelSubfarmSpacerRight.TabIndex = 0;
            // 
            // checkBoxMaximizeNotes
            // 
            this.checkBoxMaximizeNotes.AutoSize = true;
            this.checkBoxMaximizeNotes.Location = new System.Drawing.Point(23, 14);
            this.checkBoxMaximizeNotes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxMaximizeNotes.Name = "checkBoxMaximizeNotes";
            this.checkBoxMaximizeNotes.Size = new System.Drawing.Size(83, 20);
            this.checkBoxMaximizeNotes.TabIndex = 0;
            this.checkBoxMaximizeNotes.Text = "Maximize";
            this.toolTip1.SetToolTip(this.checkBoxMaximizeNotes, "Resize notes text box to fill screen");
            this.checkBoxMaximizeNotes.UseVisualStyleBackColor = true;
            this.checkBoxMaximizeNotes.CheckedChanged += new System.EventHandler(this.checkBoxFillLeft_CheckedChanged);
            // 
            // labelSubfarmNotes
            // 
            this.labelSubfarmNotes.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSubfarmNotes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSubfarmNotes.Location = new System.Drawing.Point(9, 10);
            this.labelSubfarmNotes.Name = "labelSubfarmNotes";
            this.labelSubfarmNotes.Size = new System.Drawing.Size(681, 50);
            this.labelSubfarmNotes.TabIndex = 74;
            this.labelSubfarmNotes.Text = "Subfarm Notes:";
            this.labelSubfarmNotes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UserControlSubFarm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelSubfarmRight);
            this.Controls.Add(this.panelSubfarmLeft);
            this.Controls.Add(this.panelSubfarmHeader);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UserControlSubFarm";
            this.Size = new System.Drawing.Size(1123, 815);
            this.Load += new System.EventHandler(this.UserControlSubFarm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.UserControlSubFarm_HelpRequested);
            this.panelSubfarmLeft.ResumeLayout(false);
            this.panelSubfarmSpacerLeft.ResumeLayout(false);
            this.panelSubfarmSpacerLeft.PerformLayout();
            this.panelSubfarmHeader.ResumeLayout(false);
            this.panelSubfarmHeader.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelSubfarmRight.ResumeLayout(false);
            this.panelSubfarmRight.PerformLayout();
            this.panelSubfarmSpacerRight.ResumeLayout(false);
            this.panelSubfarmSpacerRight.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelSubfarmLeft;
        private SnapPlus.UI.ControlLibrary.DualListControl dualListControlSubfarmFields;
        private System.Windows.Forms.Label labelSubfarmSelectFields;
        private System.Windows.Forms.Panel panelSubfarmHeader;
        private System.Windows.Forms.Label labelSubfarmSelected;
        private System.Windows.Forms.Panel panelSubfarmRight;
        private System.Windows.Forms.TextBox textBoxNotes;
        private System.Windows.Forms.Label labelSubfarmNotes;
        private System.Windows.Forms.Panel panelSubfarmSpacerLeft;
        private System.Windows.Forms.CheckBox checkBoxMaximizeDualList;
        private System.Windows.Forms.Panel panelSubfarmSpacerRight;
        private System.Windows.Forms.CheckBox checkBoxMaximizeNotes;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonAdd;
        private System.Windows.Forms.ToolStripButton toolStripButtonEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.ComboBox comboBoxSelectSubFarm;
    }
}
