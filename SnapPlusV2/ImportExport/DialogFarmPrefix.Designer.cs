namespace SnapPlusV2.ImportExport
{
    partial class DialogFarmPrefix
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogFarmPrefix));
            this.panelHeader = new System.Windows.Forms.Panel();
            this.labelDefault = new System.Windows.Forms.Label();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelFarmPrefix = new System.Windows.Forms.Panel();
            this.labelRequired = new System.Windows.Forms.Label();
            this.labelFarmPrefix = new System.Windows.Forms.Label();
            this.textBoxFarmPrefix = new System.Windows.Forms.TextBox();
            this.groupBoxFieldPrefix = new System.Windows.Forms.GroupBox();
            this.radioButtonNone = new System.Windows.Forms.RadioButton();
            this.radioButtonFarmPrefix = new System.Windows.Forms.RadioButton();
            this.radioButtonFsaTract = new System.Windows.Forms.RadioButton();
            this.radioButtonSubfarm = new System.Windows.Forms.RadioButton();
            this.panelHeader.SuspendLayout();
            this.panelFooter.SuspendLayout();
            this.panelFarmPrefix.SuspendLayout();
            this.groupBoxFieldPrefix.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.labelDefault);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(400, 90);
            this.panelHeader.TabIndex = 0;
            // 
            // labelDefault
            // 
            this.labelDefault.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDefault.Location = new System.Drawing.Point(0, 0);
            this.labelDefault.Name = "labelDefault";
            this.labelDefault.Size = new System.Drawing.Size(400, 90);
            this.labelDefault.TabIndex = 19;
            this.labelDefault.Text = "By default, the Farm Prefix will be used for duplicate field names. If you defin" +
    "e a Field Prefix, it will be used for all fields instead.";
            this.labelDefault.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelFooter
            // 
            this.panelFooter.Controls.Add(this.buttonOk);
            this.panelFooter.Controls.Add(this.buttonCancel);
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Location = new System.Drawing.Point(0, 294);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new System.Drawing.Size(400, 50);
            this.panelFooter.TabIndex = 1;
            // 
            // buttonOk
            // 
            this.buttonOk.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOk.Location = new System.Drawing.Point(163, 12);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 25);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(311, 12);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // panelFarmPrefix
            // 
            this.panelFarmPrefix.Controls.Add(this.labelRequired);
            this.panelFarmPrefix.Controls.Add(this.labelFarmPrefix);
            this.panelFarmPrefix.Controls.Add(this.textBoxFarmPrefix);
            this.panelFarmPrefix.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFarmPrefix.Location = new System.Drawing.Point(0, 90);
            this.panelFarmPrefix.Name = "panelFarmPrefix";
            this.panelFarmPrefix.Size = new System.Drawing.Size(400, 91);
            this.panelFarmPrefix.TabIndex = 16;
            // 
            // labelRequired
            // 
            this.labelRequired.Location = new System.Drawing.Point(48, 52);
            this.labelRequired.Name = "labelRequired";
            this.labelRequired.Size = new System.Drawing.Size(106, 16);
            this.labelRequired.TabIndex = 17;
            this.labelRequired.Text = "(required)";
            this.labelRequired.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelFarmPrefix
            // 
            this.labelFarmPrefix.Location = new System.Drawing.Point(48, 11);
            this.labelFarmPrefix.Name = "labelFarmPrefix";
            this.labelFarmPrefix.Size = new System.Drawing.Size(106, 16);
            this.labelFarmPrefix.TabIndex = 16;
            this.labelFarmPrefix.Text = "Farm Prefix";
            this.labelFarmPrefix.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxFarmPrefix
            // 
            this.textBoxFarmPrefix.Location = new System.Drawing.Point(51, 28);
            this.textBoxFarmPrefix.Name = "textBoxFarmPrefix";
            this.textBoxFarmPrefix.Size = new System.Drawing.Size(100, 22);
            this.textBoxFarmPrefix.TabIndex = 15;
            this.textBoxFarmPrefix.Text = "MyFarm";
            this.textBoxFarmPrefix.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBoxFieldPrefix
            // 
            this.groupBoxFieldPrefix.Controls.Add(this.radioButtonNone);
            this.groupBoxFieldPrefix.Controls.Add(this.radioButtonFarmPrefix);
            this.groupBoxFieldPrefix.Controls.Add(this.radioButtonFsaTract);
            this.groupBoxFieldPrefix.Controls.Add(this.radioButtonSubfarm);
            this.groupBoxFieldPrefix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFieldPrefix.Location = new System.Drawing.Point(0, 181);
            this.groupBoxFieldPrefix.Name = "groupBoxFieldPrefix";
            this.groupBoxFieldPrefix.Size = new System.Drawing.Size(400, 113);
            this.groupBoxFieldPrefix.TabIndex = 17;
            this.groupBoxFieldPrefix.TabStop = false;
            this.groupBoxFieldPrefix.Text = "Field Prefix for all fields";
            // 
            // radioButtonNone
            // 
            this.radioButtonNone.AutoSize = true;
            this.radioButtonNone.Checked = true;
            this.radioButtonNone.Location = new System.Drawing.Point(246, 60);
            this.radioButtonNone.Name = "radioButtonNone";
            this.radioButtonNone.Size = new System.Drawing.Size(56, 20);
            this.radioButtonNone.TabIndex = 10;
            this.radioButtonNone.TabStop = true;
            this.radioButtonNone.Text = "None";
            this.radioButtonNone.UseVisualStyleBackColor = true;
            // 
            // radioButtonFarmPrefix
            // 
            this.radioButtonFarmPrefix.AutoSize = true;
            this.radioButtonFarmPrefix.Location = new System.Drawing.Point(246, 28);
            this.radioButtonFarmPrefix.Name = "radioButtonFarmPrefix";
            this.radioButtonFarmPrefix.Size = new System.Drawing.Size(91, 20);
            this.radioButtonFarmPrefix.TabIndex = 9;
            this.radioButtonFarmPrefix.Text = "Farm prefix";
            this.radioButtonFarmPrefix.UseVisualStyleBackColor = true;
            // 
            // radioButtonFsaTract
            // 
            this.radioButtonFsaTract.AutoSize = true;
            this.radioButtonFsaTract.Location = new System.Drawing.Point(57, 64);
            this.radioButtonFsaTract.Name = "radioButtonFsaTract";
            this.radioButtonFsaTract.Size = new System.Drawing.Size(81, 20);
            this.radioButtonFsaTract.TabIndex = 6;
            this.radioButtonFsaTract.Text = "Fsa Tract";
            this.radioButtonFsaTract.UseVisualStyleBackColor = true;
            // 
            // radioButtonSubfarm
            // 
            this.radioButtonSubfarm.AutoSize = true;
            this.radioButtonSubfarm.Location = new System.Drawing.Point(57, 28);
            this.radioButtonSubfarm.Name = "radioButtonSubfarm";
            this.radioButtonSubfarm.Size = new System.Drawing.Size(74, 20);
            this.radioButtonSubfarm.TabIndex = 5;
            this.radioButtonSubfarm.Text = "Subfarm";
            this.radioButtonSubfarm.UseVisualStyleBackColor = true;
            // 
            // DialogFarmPrefix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 344);
            this.Controls.Add(this.groupBoxFieldPrefix);
            this.Controls.Add(this.panelFarmPrefix);
            this.Controls.Add(this.panelFooter);
            this.Controls.Add(this.panelHeader);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogFarmPrefix";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Fields Prefix";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogFarmPrefix_HelpButtonClicked);
            this.Load += new System.EventHandler(this.DialogFarmPrefix_Load);
            this.panelHeader.ResumeLayout(false);
            this.panelFooter.ResumeLayout(false);
            this.panelFarmPrefix.ResumeLayout(false);
            this.panelFarmPrefix.PerformLayout();
            this.groupBoxFieldPrefix.ResumeLayout(false);
            this.groupBoxFieldPrefix.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Label labelDefault;
        private System.Windows.Forms.Panel panelFooter;
        private System.Windows.Forms.Panel panelFarmPrefix;
        private System.Windows.Forms.Label labelRequired;
        private System.Windows.Forms.Label labelFarmPrefix;
        private System.Windows.Forms.TextBox textBoxFarmPrefix;
        private System.Windows.Forms.GroupBox groupBoxFieldPrefix;
        private System.Windows.Forms.RadioButton radioButtonNone;
        private System.Windows.Forms.RadioButton radioButtonFarmPrefix;
        private System.Windows.Forms.RadioButton radioButtonFsaTract;
        private System.Windows.Forms.RadioButton radioButtonSubfarm;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

    }
}
