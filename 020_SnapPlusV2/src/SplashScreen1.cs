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
           // Setting this releases the wait loop in SplashScreenApp.OnStartup.
           Properties.Settings.Default.LoadFinished = true;
            Thread.Sleep(10);
            dummyForm.Show();
        }


        private void SplashScreen1_Deactivate(object sender, EventArgs e)
        {
            bool areWeDone = Properties.Settings.Default.LoadFinished;
        }

        private void SplashScreen1_VisbleChanged(object sender, EventArgs e)
        {
            // When the install notice is shown, hiding the splash is held back one second.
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
