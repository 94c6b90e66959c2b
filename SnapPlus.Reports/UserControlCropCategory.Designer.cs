namespace SnapPlus.Reports
{
    partial class UserControlCropCategory
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelGroupHeader;
        private System.Windows.Forms.Label labelGroupSelect;
        private System.Windows.Forms.ComboBox comboBoxSelectCropCat;
        private System.Windows.Forms.Button buttonCropCatDelete;
        private System.Windows.Forms.Button buttonCropCatAdd;
        private System.Windows.Forms.Panel panelSubfarmLeft;
        private System.Windows.Forms.Panel panelGroupHeaderLeft;
        private System.Windows.Forms.Label labelGroupSelectFields;
        private System.Windows.Forms.ToolTip toolTip1;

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
            this.components = new System.ComponentModel.Container();
            this.panelGroupHeader = new System.Windows.Forms.Panel();
            this.labelGroupSelect = new System.Windows.Forms.Label();
            this.comboBoxSelectCropCat = new System.Windows.Forms.ComboBox();
            this.buttonCropCatDelete = new System.Windows.Forms.Button();
            this.buttonCropCatAdd = new System.Windows.Forms.Button();
            this.panelSubfarmLeft = new System.Windows.Forms.Panel();
            this.dualListControlCropCatFields = new SnapPlus.UI.ControlLibrary.DualListControl();
            this.panelGroupHeaderLeft = new System.Windows.Forms.Panel();
            this.labelGroupSelectFields = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelGroupHeader.SuspendLayout();
            this.panelSubfarmLeft.SuspendLayout();
            this.panelGroupHeaderLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGroupHeader
            // 
            this.panelGroupHeader.Controls.Add(this.labelGroupSelect);
            this.panelGroupHeader.Controls.Add(this.comboBoxSelectCropCat);
            this.panelGroupHeader.Controls.Add(this.buttonCropCatDelete);
            this.panelGroupHeader.Controls.Add(this.buttonCropCatAdd);
            this.panelGroupHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroupHeader.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelGroupHeader.Location = new System.Drawing.Point(0, 0);
            this.panelGroupHeader.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panelGroupHeader.Name = "panelGroupHeader";
            this.panelGroupHeader.Size = new System.Drawing.Size(620, 70);
            this.panelGroupHeader.TabIndex = 60;
            // 
            // labelGroupSelect
            // 
            this.labelGroupSelect.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGroupSelect.Location = new System.Drawing.Point(197, 6);
            this.labelGroupSelect.Name = "labelGroupSelect";
            this.labelGroupSelect.Size = new System.Drawing.Size(206, 23);
            this.labelGroupSelect.TabIndex = 52;
            this.labelGroupSelect.Text = "Select Crop Category";
            this.labelGroupSelect.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // comboBoxSelectCropCat
            // 
            this.comboBoxSelectCropCat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelectCropCat.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxSelectCropCat.FormattingEnabled = true;
            this.comboBoxSelectCropCat.Location = new System.Drawing.Point(197, 33);
            this.comboBoxSelectCropCat.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxSelectCropCat.Name = "comboBoxSelectCropCat";
            this.comboBoxSelectCropCat.Size = new System.Drawing.Size(206, 24);
            this.comboBoxSelectCropCat.Sorted = true;
            this.comboBoxSelectCropCat.TabIndex = 51;
            this.comboBoxSelectCropCat.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectCropCat_SelectedIndexChanged);
            // 
            // buttonCropCatDelete
            // 
            this.buttonCropCatDelete.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCropCatDelete.Location = new System.Drawing.Point(433, 33);
            this.buttonCropCatDelete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCropCatDelete.Name = "buttonCropCatDelete";
            this.buttonCropCatDelete.Size = new System.Drawing.Size(154, 25);
            this.buttonCropCatDelete.TabIndex = 50;
            this.buttonCropCatDelete.Text = "Delete Crop Category";
            this.buttonCropCatDelete.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonCropCatDelete.UseVisualStyleBackColor = true;
            this.buttonCropCatDelete.Click += new System.EventHandler(this.buttonCropCatDelete_Click);
            // 
            // buttonCropCatAdd
            // 
            this.buttonCropCatAdd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCropCatAdd.Location = new System.Drawing.Point(17, 32);
            this.buttonCropCatAdd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCropCatAdd.Name = "buttonCropCatAdd";
            this.buttonCropCatAdd.Size = new System.Drawing.Size(174, 25);
            this.buttonCropCatAdd.TabIndex = 45;
            this.buttonCropCatAdd.Text = "Add New Crop Category";
            this.buttonCropCatAdd.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonCropCatAdd.UseVisualStyleBackColor = true;
            this.buttonCropCatAdd.Click += new System.EventHandler(this.buttonCropCatAdd_Click);
            // 
            // panelSubfarmLeft
            // 
            this.panelSubfarmLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSubfarmLeft.Controls.Add(this.dualListControlCropCatFields);
            this.panelSubfarmLeft.Controls.Add(this.panelGroupHeaderLeft);
            this.panelSubfarmLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSubfarmLeft.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSubfarmLeft.Location = new System.Drawing.Point(0, 70);
            this.panelSubfarmLeft.Margin = new System.Windows.Forms.Padding(12);
            this.panelSubfarmLeft.Name = "panelSubfarmLeft";
            this.panelSubfarmLeft.Padding = new System.Windows.Forms.Padding(12);
            this.panelSubfarmLeft.Size = new System.Drawing.Size(620, 425);
            this.panelSubfarmLeft.TabIndex = 62;
            // 
            // dualListControlCropCatFields
            // 
            this.dualListControlCropCatFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.dualListControlCropCatFields.Enabled = false;
            this.dualListControlCropCatFields.EnableToolTips = false;
            this.dualListControlCropCatFields.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dualListControlCropCatFields.Location = new System.Drawing.Point(12, 65);
            this.dualListControlCropCatFields.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.dualListControlCropCatFields.Name = "dualListControlCropCatFields";
            this.dualListControlCropCatFields.Size = new System.Drawing.Size(592, 356);
            this.dualListControlCropCatFields.TabIndex = 82;
            this.dualListControlCropCatFields.OnSelectedListChanged += new SnapPlus.UI.ControlLibrary.DualListControl.SelectedListChanged(this.dualListControlCropCatFields_OnSelectedListChanged);
            // 
            // panelGroupHeaderLeft
            // 
            this.panelGroupHeaderLeft.Controls.Add(this.labelGroupSelectFields);
            this.panelGroupHeaderLeft.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroupHeaderLeft.Location = new System.Drawing.Point(12, 12);
            this.panelGroupHeaderLeft.Margin = new System.Windows.Forms.Padding(4);
            this.panelGroupHeaderLeft.Name = "panelGroupHeaderLeft";
            this.panelGroupHeaderLeft.Size = new System.Drawing.Size(592, 53);
            this.panelGroupHeaderLeft.TabIndex = 79;
            // 
            // labelGroupSelectFields
            // 
            this.labelGroupSelectFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelGroupSelectFields.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGroupSelectFields.Location = new System.Drawing.Point(0, 0);
            this.labelGroupSelectFields.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelGroupSelectFields.Name = "labelGroupSelectFields";
            this.labelGroupSelectFields.Size = new System.Drawing.Size(592, 50);
            this.labelGroupSelectFields.TabIndex = 68;
            this.labelGroupSelectFields.Text = "Selected Crops for \'...\'";
            this.labelGroupSelectFields.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UserControlCropCategory
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.panelSubfarmLeft);
            this.Controls.Add(this.panelGroupHeader);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UserControlCropCategory";
            this.Size = new System.Drawing.Size(620, 495);
            this.panelGroupHeader.ResumeLayout(false);
            this.panelSubfarmLeft.ResumeLayout(false);
            this.panelGroupHeaderLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private UI.ControlLibrary.DualListControl dualListControlCropCatFields;
    }
}
