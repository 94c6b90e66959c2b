namespace SnapPlusV2.Dialogs
{
    partial class DialogExportRotation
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogExportRotation));
            this.labelExport = new System.Windows.Forms.Label();
            this.labelSelect = new System.Windows.Forms.Label();
            this.textBoxNewName = new System.Windows.Forms.TextBox();
            this.comboBoxRotationNames = new System.Windows.Forms.ComboBox();
            this.textBoxheader = new System.Windows.Forms.TextBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelClose = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelExported = new System.Windows.Forms.Label();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonEditExportName = new System.Windows.Forms.Button();
            this.buttonEditSaredRotationName = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelBottom.SuspendLayout();
            this.panelClose.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelExport
            // 
            this.labelExport.Location = new System.Drawing.Point(90, 149);
            this.labelExport.Name = "labelExport";
            this.labelExport.Size = new System.Drawing.Size(300, 15);
            this.labelExport.TabIndex = 7;
            this.labelExport.Text = "Shared As rotation name";
            this.labelExport.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSelect
            // 
            this.labelSelect.Location = new System.Drawing.Point(90, 89);
            this.labelSelect.Name = "labelSelect";
            this.labelSelect.Size = new System.Drawing.Size(300, 15);
            this.labelSelect.TabIndex = 6;
            this.labelSelect.Text = "Select rotation to export";
            this.labelSelect.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBoxNewName
            // 
            this.textBoxNewName.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxNewName.Location = new System.Drawing.Point(90, 167);
            this.textBoxNewName.Name = "textBoxNewName";
            this.textBoxNewName.ReadOnly = true;
            this.textBoxNewName.Size = new System.Drawing.Size(300, 23);
            this.textBoxNewName.TabIndex = 3;
            this.textBoxNewName.TabStop = false;
            // 
            // comboBoxRotationNames
            // 
            this.comboBoxRotationNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRotationNames.FormattingEnabled = true;
            this.comboBoxRotationNames.Location = new System.Drawing.Point(90, 106);
            this.comboBoxRotationNames.Name = "comboBoxRotationNames";
            this.comboBoxRotationNames.Size = new System.Drawing.Size(300, 24);
            this.comboBoxRotationNames.TabIndex = 1;
            this.comboBoxRotationNames.TabStop = false;
            this.comboBoxRotationNames.SelectedIndexChanged += new System.EventHandler(this.comboBoxRotationNames_SelectionChangeCommitted);
            // 
            // textBoxheader
            // 
            this.textBoxheader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxheader.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxheader.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxheader.Location = new System.Drawing.Point(0, 0);
            this.textBoxheader.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxheader.Multiline = true;
            this.textBoxheader.Name = "textBoxheader";
            this.textBoxheader.ReadOnly = true;
            this.textBoxheader.Size = new System.Drawing.Size(546, 85);
            this.textBoxheader.TabIndex = 0;
            this.textBoxheader.TabStop = false;
            this.textBoxheader.Text = "The selected rotation will be saved to your shared database.  You will then be able to import that rotation to any farm on your PC.";
            this.textBoxheader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.panelClose);
            this.panelBottom.Controls.Add(this.labelExported);
            this.panelBottom.Controls.Add(this.buttonExport);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 264);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(546, 40);
            this.panelBottom.TabIndex = 5;
            // 
            // panelClose
            // 
            this.panelClose.Controls.Add(this.buttonClose);
            this.panelClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelClose.Location = new System.Drawing.Point(413, 0);
            this.panelClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelClose.Name = "panelClose";
            this.panelClose.Size = new System.Drawing.Size(133, 40);
            this.panelClose.TabIndex = 1;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Location = new System.Drawing.Point(43, 5);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 20;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelExported
            // 
            this.labelExported.AutoSize = true;
            this.labelExported.Location = new System.Drawing.Point(183, 10);
            this.labelExported.Name = "labelExported";
            this.labelExported.Size = new System.Drawing.Size(123, 16);
            this.labelExported.TabIndex = 2;
            this.labelExported.Text = "0 rotations exported";
            // 
            // buttonExport
            // 
            this.buttonExport.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExport.Location = new System.Drawing.Point(14, 5);
            this.buttonExport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(163, 25);
            this.buttonExport.TabIndex = 10;
            this.buttonExport.Text = "Export To Shared";
            this.toolTip1.SetToolTip(this.buttonExport, "Export the selected rotation");
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonEditExportName
            // 
            this.buttonEditExportName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEditExportName.Image = ((System.Drawing.Image)(resources.GetObject("buttonEditExportName.Image")));
            this.buttonEditExportName.Location = new System.Drawing.Point(396, 164);
            this.buttonEditExportName.Name = "buttonEditExportName";
            this.buttonEditExportName.Size = new System.Drawing.Size(26, 26);
            this.buttonEditExportName.TabIndex = 2;
            this.buttonEditExportName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonEditExportName, "Edit name");
            this.buttonEditExportName.UseVisualStyleBackColor = true;
            this.buttonEditExportName.Click += new System.EventHandler(this.buttonEditExportName_Click);
            // 
            // buttonEditSaredRotationName
            // 
            this.buttonEditSaredRotationName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEditSaredRotationName.Image = ((System.Drawing.Image)(resources.GetObject("buttonEditSaredRotationName.Image")));
            this.buttonEditSaredRotationName.Location = new System.Drawing.Point(396, 104);
            this.buttonEditSaredRotationName.Name = "buttonEditSaredRotationName";
            this.buttonEditSaredRotationName.Size = new System.Drawing.Size(26, 26);
            this.buttonEditSaredRotationName.TabIndex = 0;
            this.buttonEditSaredRotationName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonEditSaredRotationName, "Edit name in shared database");
            this.buttonEditSaredRotationName.UseVisualStyleBackColor = true;
            this.buttonEditSaredRotationName.Visible = false;
            this.buttonEditSaredRotationName.Click += new System.EventHandler(this.buttonEditSaredRotationName_Click);
            // 
            // DialogExportRotation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(546, 304);
            this.Controls.Add(this.buttonEditSaredRotationName);
            this.Controls.Add(this.buttonEditExportName);
            this.Controls.Add(this.labelExport);
            this.Controls.Add(this.labelSelect);
            this.Controls.Add(this.textBoxNewName);
            this.Controls.Add(this.comboBoxRotationNames);
            this.Controls.Add(this.textBoxheader);
            this.Controls.Add(this.panelBottom);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogExportRotation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Rotation";
            this.Load += new System.EventHandler(this.DialogExportRotation_Load);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelClose.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelExport;
        private System.Windows.Forms.Label labelSelect;
        private System.Windows.Forms.TextBox textBoxNewName;
        private System.Windows.Forms.ComboBox comboBoxRotationNames;
        private System.Windows.Forms.TextBox textBoxheader;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelClose;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelExported;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonEditExportName;
        private System.Windows.Forms.Button buttonEditSaredRotationName;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
