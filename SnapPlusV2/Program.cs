using System;

namespace SnapPlusV2
{
    static class Program
    {
        /// <summary>
        /// The main entry point: the splash screen application shows the splash and then MainForm.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            new SplashScreenApp().Run(args);
        }
    }
}
