namespace SnapPlus.UI.ControlLibrary
{
    partial class EditBoxFileBrowser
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxFilePath = new System.Windows.Forms.TextBox();
            this.buttonFileBrowser = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // textBoxFilePath
            // 
            this.textBoxFilePath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxFilePath.Location = new System.Drawing.Point(0, 0);
            this.textBoxFilePath.Multiline = true;
            this.textBoxFilePath.Name = "textBoxFilePath";
            this.textBoxFilePath.Size = new System.Drawing.Size(215, 26);
            this.textBoxFilePath.TabIndex = 1;
            this.textBoxFilePath.WordWrap = false;
            // 
            // buttonFileBrowser
            // 
            this.buttonFileBrowser.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonFileBrowser.Image = global::SnapPlus.UI.ControlLibrary.Properties.Resources.OpenFile;
            this.buttonFileBrowser.Location = new System.Drawing.Point(215, 0);
            this.buttonFileBrowser.Name = "buttonFileBrowser";
            this.buttonFileBrowser.Size = new System.Drawing.Size(29, 26);
            this.buttonFileBrowser.TabIndex = 0;
            this.buttonFileBrowser.UseVisualStyleBackColor = true;
            this.buttonFileBrowser.Click += new System.EventHandler(this.buttonFileBrowser_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // EditBoxFileBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxFilePath);
            this.Controls.Add(this.buttonFileBrowser);
            this.MaximumSize = new System.Drawing.Size(1000, 26);
            this.MinimumSize = new System.Drawing.Size(150, 26);
            this.Name = "EditBoxFileBrowser";
            this.Size = new System.Drawing.Size(244, 26);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxFilePath;
        private System.Windows.Forms.Button buttonFileBrowser;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
