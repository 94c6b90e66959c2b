/*
 * A Windows Forms dialog that shows one farm's model run log in a read-only, non-wrapping,
 * scrolling text box, and can save that log. The Log property fills the box. Save writes the text
 * to a file in the export folder and then shows the path in FormLogSaveMessage. If the write
 * fails, the exception message is shown and nothing else happens. The Close button and the Escape
 * key (CancelButton) both close the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SnapPlus.Utility;

namespace SnapPlus.Models
{
    /// <summary>
    /// Shows the model run problems collected by ProcessModels for one farm. Save writes the log
    /// to a text file in the export folder and tells where with FormLogSaveMessage.
    /// </summary>
    public class ShowLog : Form
    {
        private IContainer components = (IContainer)null;
        private TextBox textLog;
        private Button btnSave;
        private Button btnClose;
        private string farmName;

        public string Log
        {
            get { return this.textLog.Text; }
            // Select(0, 0) leaves the caret at the start with nothing selected, so the box opens
            // at the top of the log.
            set { this.textLog.Text = value; this.textLog.Select(0, 0); }
        }

        public ShowLog(string farmName)
        {
            this.InitializeComponent();
            this.farmName = farmName;
            this.Text = "Model run log: " + farmName;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A null export folder becomes "", and Path.Combine then returns the file name alone,
            // relative to the current directory. The whole file name, including the farm name and
            // date stamp, goes through Files.CleanFileName.
            string filePath = Path.Combine(Paths.MyExportDir ?? "", Files.CleanFileName(farmName + "-ModelRunLog-" + DateTimeUtil.GetDateStamp() + ".txt"));
            try
            {
                File.WriteAllText(filePath, this.Log);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Model run log not saved");
                // Returning here means the saved-location dialog appears only after a successful
                // write.
                return;
            }
            FormLogSaveMessage fLSM = new FormLogSaveMessage();
            fLSM.LinkLabelFilePath.Text = filePath;
            fLSM.ShowDialog(this);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = (IContainer)new Container();
            this.textLog = new TextBox();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.textLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textLog.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.textLog.Location = new Point(12, 12);
            this.textLog.Multiline = true;
            this.textLog.Name = "textLog";
            this.textLog.ReadOnly = true;
            this.textLog.ScrollBars = ScrollBars.Both;
            this.textLog.Size = new Size(560, 300);
            this.textLog.TabIndex = 0;
            this.textLog.WordWrap = false;
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSave.Location = new Point(416, 322);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.Location = new Point(497, 322);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Info;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(584, 357);
            this.Controls.Add((Control)this.btnClose);
            this.Controls.Add((Control)this.btnSave);
            this.Controls.Add((Control)this.textLog);
            this.MinimizeBox = false;
            this.Name = "ShowLog";
            this.ShowInTaskbar = false;
            this.Text = "Model run log";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
