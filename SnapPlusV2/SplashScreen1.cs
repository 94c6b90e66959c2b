/*
 * Splash form shown while the application starts. Its Load handler sets the LoadFinished flag that
 * startup waits on, and starts a background thread that fills the progress bar over
 * MinDisplayTime.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using static SnapPlus.Logging.Syslog;

namespace SnapPlusV2
{
    public partial class SplashScreen1 : Form
    {

        public bool FinishInstall
        {
            get { return labelFinishInstall.Visible; }
            set { labelFinishInstall.Visible = value; }
        }

        /// <summary>
        /// The number of milliseconds the bar takes to fill. It must be set before the form loads,
        /// since Load reads it.
        /// </summary>
        public int MinDisplayTime { get; set; }

        public int Progress
        {
            get { return progressBar1.Value; }
            set { progressBar1.Value = value; }
        }

        private Form dummyForm = new Form();

        public SplashScreen1(bool finishInstall)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            labelFinishInstall.Visible = finishInstall;
            dummyForm.Visible = false;
            dummyForm.ShowInTaskbar = false;
            dummyForm.Opacity = 0;
            dummyForm.FormBorderStyle = FormBorderStyle.None;
        }

        private void SplashScreen1_Load(object sender, EventArgs e)
        {
           // Releases the wait loop in the application's OnStartup.
           Properties.Settings.Default.LoadFinished = true;
            Thread.Sleep(10);
            dummyForm.Show();

            // The progress bar fills over the minimum display time.
            UpdateSplashProgress updater = new UpdateSplashProgress();
            // Progress arrives on the updater's thread, so it is marshalled to the form with
            // BeginInvoke. The handle and disposed checks skip updates once the form is gone.
            updater.ProgressChanged += (s, args) => { if (IsHandleCreated && !IsDisposed) BeginInvoke((Action)(() => Progress = args.Progress)); };
            // A background thread, so it does not keep the process alive if the splash closes
            // before the bar is full.
            new Thread(() => updater.DoUpdateProgress(MinDisplayTime)) { IsBackground = true }.Start();
        }


        private void SplashScreen1_Deactivate(object sender, EventArgs e)
        {
            bool areWeDone = Properties.Settings.Default.LoadFinished;
        }

        private void SplashScreen1_VisbleChanged(object sender, EventArgs e)
        {
            // When the install notice is showing, the handler pauses one second as the form is
            // hidden.
            if (!Visible && FinishInstall)
                Thread.Sleep(1000);

            Log.WriteEntry("SplashScreen visiblity changed: " + Visible.ToString());
        }
        
        
        private void SplashScreen1_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool areWeDone = Properties.Settings.Default.LoadFinished;

        }

    }

}
