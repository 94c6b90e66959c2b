/*
 * A dialog that reports where a model run log was saved and shows the saved path as a clickable
 * link. Clicking the link hands its text to the shell to open the file and then closes the dialog.
 * The OK button only closes it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace SnapPlus.Models
{
    public class FormLogSaveMessage : Form
    {
        private IContainer components = (IContainer)null;
        private Label labelExportMessage;
        private Button btnOK;
        private LinkLabel linkFilePath;
        private ToolTip toolTipPathExportFile;

        public LinkLabel LinkLabelFilePath { get; set; }

        public FormLogSaveMessage()
        {
            this.InitializeComponent();
            // Exposing the designer-built link lets callers replace the placeholder text with the
            // real path before showing the form.
            this.LinkLabelFilePath = this.linkFilePath;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void linkFilePath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel linkLabel = (LinkLabel)sender;
            System.Diagnostics.Process.Start("\"" + linkLabel.Text + "\"");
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
            this.labelExportMessage = new Label();
            this.btnOK = new Button();
            this.linkFilePath = new LinkLabel();
            this.toolTipPathExportFile = new ToolTip(this.components);
            this.SuspendLayout();
            this.labelExportMessage.AutoSize = true;
            this.labelExportMessage.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.labelExportMessage.Location = new Point(12, 17);
            this.labelExportMessage.Name = "labelExportMessage";
            this.labelExportMessage.Size = new Size(172, 20);
            this.labelExportMessage.TabIndex = 0;
            this.labelExportMessage.Text = "Model run log saved to ";
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.btnOK.Location = new Point(184, 99);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(38, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.linkFilePath.AutoSize = true;
            this.linkFilePath.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.linkFilePath.Location = new Point(42, 47);
            this.linkFilePath.Name = "linkFilePath";
            this.linkFilePath.Padding = new Padding(10);
            this.linkFilePath.Size = new Size(152, 40);
            this.linkFilePath.TabIndex = 2;
            this.linkFilePath.TabStop = true;
            this.linkFilePath.Text = "Path to export file";
            this.toolTipPathExportFile.SetToolTip((Control)this.linkFilePath, "Click to open");
            this.linkFilePath.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkFilePath_LinkClicked);
            this.toolTipPathExportFile.ToolTipTitle = "Click to open";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = SystemColors.Info;
            this.ClientSize = new Size(234, 134);
            this.ControlBox = false;
            this.Controls.Add((Control)this.linkFilePath);
            this.Controls.Add((Control)this.btnOK);
            this.Controls.Add((Control)this.labelExportMessage);
            this.Name = "FormLogSaveMessage";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Saved Log";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
