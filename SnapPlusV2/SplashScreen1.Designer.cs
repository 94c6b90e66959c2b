using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SnapPlusV2
{
    public partial class SplashScreen1
    {    
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen1));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelFinishInstall = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(316, 146);
            this.progressBar1.MarqueeAnimationSpeed = 50;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(169, 16);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 0;
            this.progressBar1.UseWaitCursor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(135, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(225, 29);
            this.label1.TabIndex = 1;
            this.label1.Text = "Loading SnapPlus";
            this.label1.UseWaitCursor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SnapPlusV2.Properties.Resources._2017_SnapPlus_Logo_Tagline;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(292, 250);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.UseWaitCursor = true;
            // 
            // labelFinishInstall
            // 
            this.labelFinishInstall.AutoSize = true;
            this.labelFinishInstall.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.labelFinishInstall.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelFinishInstall.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFinishInstall.Location = new System.Drawing.Point(301, 71);
            this.labelFinishInstall.Name = "labelFinishInstall";
            this.labelFinishInstall.Padding = new System.Windows.Forms.Padding(5);
            this.labelFinishInstall.Size = new System.Drawing.Size(203, 44);
            this.labelFinishInstall.TabIndex = 3;
            this.labelFinishInstall.Text = "Finishing SnapPlus installation,\r\nplease be patient ...\r\n";
            this.labelFinishInstall.UseWaitCursor = true;
            this.labelFinishInstall.Visible = false;
            // 
            // SplashScreen1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(524, 251);
            this.Controls.Add(this.labelFinishInstall);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.pictureBox1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashScreen1";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Loading SnapPlus";
            this.UseWaitCursor = true;
            this.Deactivate += new System.EventHandler(this.SplashScreen1_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SplashScreen1_FormClosing);
            this.Load += new System.EventHandler(this.SplashScreen1_Load);
            this.VisibleChanged += new System.EventHandler(this.SplashScreen1_VisbleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private ProgressBar progressBar1;
        private PictureBox pictureBox1;
        private Label labelFinishInstall;
        protected Label label1;
    }
}
