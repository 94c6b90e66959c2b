namespace SnapPlus.UI.ControlLibrary
{
    partial class EditBoxDirBrowser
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
            this.textBoxDirPath = new System.Windows.Forms.TextBox();
            this.buttonDirBrowser = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // textBoxDirPath
            // 
            this.textBoxDirPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxDirPath.Location = new System.Drawing.Point(0, 0);
            this.textBoxDirPath.Multiline = true;
            this.textBoxDirPath.Name = "textBoxDirPath";
            this.textBoxDirPath.Size = new System.Drawing.Size(218, 26);
            this.textBoxDirPath.TabIndex = 1;
            this.textBoxDirPath.WordWrap = false;
            // 
            // buttonDirBrowser
            // 
            this.buttonDirBrowser.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonDirBrowser.Image = global::SnapPlus.UI.ControlLibrary.Properties.Resources.openfolderHS;
            this.buttonDirBrowser.Location = new System.Drawing.Point(218, 0);
            this.buttonDirBrowser.Name = "buttonDirBrowser";
            this.buttonDirBrowser.Size = new System.Drawing.Size(29, 26);
            this.buttonDirBrowser.TabIndex = 0;
            this.buttonDirBrowser.UseVisualStyleBackColor = true;
            this.buttonDirBrowser.Click += new System.EventHandler(this.buttonDirBrowser_Click);
            // 
            // EditBoxDirBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxDirPath);
            this.Controls.Add(this.buttonDirBrowser);
            this.MaximumSize = new System.Drawing.Size(1000, 26);
            this.MinimumSize = new System.Drawing.Size(150, 26);
            this.Name = "EditBoxDirBrowser";
            this.Size = new System.Drawing.Size(247, 26);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxDirPath;
        private System.Windows.Forms.Button buttonDirBrowser;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
