/*
 * Runs startup through the Visual Basic application framework. OnInitialize picks the minimum
 * splash time (2 s under a debugger, 60 s on the first run of this file version, otherwise 4 s)
 * and records first-run in isFirstRun before calling base.OnInitialize. OnCreateSplashScreen
 * builds SplashScreen1 from those two values and centres it over the last saved window. OnStartup
 * then waits for the splash's LoadFinished flag, and OnCreateMainForm builds MainForm from the
 * command line. Unhandled exceptions are logged, and one splash-hiding case is answered
 * separately.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using static SnapPlus.Logging.Syslog;
using System.Linq;
using SnapPlus.Utility;

namespace SnapPlusV2
{
    /// <summary>
    /// SplashScreen Application Main Form
    /// </summary>
    public class SplashScreenApp : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase, IDisposable
    {
        /// <summary>
        /// Guards Dispose so the splash screen is handled at most once.
        /// </summary>
        private bool _disposed;
       
        /// <summary>
        /// Set by OnInitialize and read by OnCreateSplashScreen to show the install notice on the
        /// splash.
        /// </summary>
        private bool isFirstRun = false;

        public SplashScreenApp()
        {
            _disposed = false;
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~SplashScreenApp()
        {
            base.DoEvents();
            System.Threading.Thread.Sleep(100);
        }


        /// <summary>
        /// Called when an application is initialized.
        /// </summary>
        /// <param name="commandLineArgs">Command line arguments.</param>
        /// <returns>true if normal startup continues, false if the application should exit.</returns>
        protected override bool OnInitialize(ReadOnlyCollection<string> commandLineArgs)
        {
            int waitingTime = 4000;

            try
            {
                // With a debugger attached, the first-run check is skipped entirely, so no marker
                // file is written and the splash lasts 2 seconds.
                if (System.Diagnostics.Debugger.IsAttached)
                    waitingTime = 2000;
                else
                {
                    if (isBuildFirstRun())
                    {
                        waitingTime = 60000;
                        isFirstRun = true;
                    }
                }
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "Program::OnInitialize() " + waitingTime.ToString() + " ms");
            }

            // Set before base.OnInitialize, because OnCreateSplashScreen copies this value into
            // the splash form.
            MinimumSplashScreenDisplayTime = waitingTime;
            SnapPlus.Logging.Syslog.Log.WriteEntry("Splashcreen min display time: " + waitingTime.ToString() + " ms");
            
            return base.OnInitialize(commandLineArgs);
        }

        private bool isBuildFirstRun()
        {
            bool retVal = false;

            string appDataDir = Environment.GetEnvironmentVariable("LOCALAPPDATA") + "\\SnapPlus";
            string vNo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            string filePathName = appDataDir + "\\FirstRun-" + vNo + ".dat";

            if (!Directory.Exists(appDataDir))
            {
                try
                {
                    Directory.CreateDirectory(appDataDir);
                }
                catch
                {
                    SnapPlus.Logging.Syslog.Log.WriteEntry("Problem at startup creating " + appDataDir, SnapPlus.Logging.Syslog.Log.Error);
                    // If the folder can't be created, the run counts as not first.
                    return retVal;
                }
            }

            if (!File.Exists(filePathName))
            {

                try
                {
                    using (StreamWriter sw = new StreamWriter(filePathName))
                    {
                        sw.WriteLine(DateTime.Now.ToString());
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // The marker holds the current time. A failed write is swallowed and the run
                    // still counts as first, so the next start finds no marker and reports a first
                    // run again.
                    retVal = true;
                }
            }
            else
            {
                TimeSpan upTime;

                using (var upTimeCounter = new PerformanceCounter("System", "System Up Time"))
                {
                    upTimeCounter.NextValue();
                    upTime = TimeSpan.FromSeconds(upTimeCounter.NextValue());
                }

                using (StreamReader sr = new StreamReader(filePathName))
                {
                    string firstRun = sr.ReadLine();
                    DateTime dt;

                    if (DateTime.TryParse(firstRun, out dt))
                    {
                         TimeSpan tmpSpan = DateTime.Now.Subtract(dt);
                        // CompareTo returns -1 only for a negative span, that is, a stored time
                        // later than now. For example, stored 10:00 and now 09:30 gives -30
                        // minutes and counts as a first run.
                        if (tmpSpan.CompareTo(new TimeSpan()) == -1)
                        {
                            retVal = true;
                        }
                    }
                    else
                    {
                        // Unparseable content, such as an empty file, is treated as a first run.
                        retVal = true;
                    }
                }
            }

            return retVal;
        }

       
        /// <summary>
        /// Called when splash screen is required. You can create a splash screen for the application, however, unless you need special functionality, it is usually easier to just use the <see cref="VSSplashScreenAttribute"/> for an executable project. This is only used for a WindowsForms application, not for a console application.
        /// </summary>
        protected override void OnCreateSplashScreen()
        {
            base.OnCreateSplashScreen();

            // Built after base.OnCreateSplashScreen, the splash gets isFirstRun and the minimum
            // display time, which its Load handler uses to pace the progress bar.
            SplashScreen = new SplashScreen1(isFirstRun);
            ((SplashScreen1)SplashScreen).MinDisplayTime = MinimumSplashScreenDisplayTime;

            SplashScreen.TopMost = false;
            SplashScreen.BringToFront();
            SplashScreen.ShowInTaskbar = false;

            // Set the wait cursor for the splash screen display
            SplashScreen.Cursor = Cursors.AppStarting;

            // Fallback origin and size for when the saved window settings can't be read.
            Point point = new Point(1, 1);
            Size size = new Size(800, 600);

            try
            {
                point = Properties.Settings.Default.WindowLocation;
                size = Properties.Settings.Default.WindowSize;
            }
            catch
            {
            }

            try
            {
                Point pPoint = new Point();
                // Centres the splash over the last saved main window. With size 800x600 at (1,1)
                // and a splash 524 wide, X = (800 - 524) / 2 + 1 = 139.
                pPoint.X = (size.Width - SplashScreen.Width) / 2 + point.X;
                pPoint.Y = (size.Height - SplashScreen.Height) / 2 + point.Y;
                SplashScreen.Location = pPoint;

                Thread.Sleep(50);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called when the application starts up.
        /// </summary>
        /// <param name="eventArgs">Event args from the application.</param>
        /// <returns>True if normal startup should continue, false if application should exit.</returns>
        protected override bool OnStartup(Microsoft.VisualBasic.ApplicationServices.StartupEventArgs eventArgs)
        {
            bool retVal = false;

            try
            {
                retVal = base.OnStartup(eventArgs);

                if (SplashScreen != null)
                {
                    // Blocks startup until the splash form's Load handler sets LoadFinished. When
                    // a splash exists, startup then always continues; without one, the base result
                    // is returned as is.
                    while (!Properties.Settings.Default.LoadFinished)
                        Thread.Sleep(100);

                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "Program::OnStartup()", SnapPlus.Logging.Syslog.Log.Warning);
            }

            return retVal;
        }

        /// <summary>
        /// Creates the main form for an application.
        /// </summary>
        protected override void OnCreateMainForm()
        {
            try
            {
                // Each step is wrapped separately, so a failure in the base call is logged and the
                // form is still constructed. If construction fails, the error is only logged.
                base.OnCreateMainForm();
                Thread.Sleep(100);
            } 
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry("Problem creating main form base: " + ex.Message, SnapPlus.Logging.Syslog.Log.Error);
            }

            try
            {
                MainForm = new MainForm(CommandLineArgs);
                Thread.Sleep(10);
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry("Problem creating main form: " + ex.Message, SnapPlus.Logging.Syslog.Log.Error);
            }

        }


        /// <summary>
        /// Allows the user to handle the application's UnhandledException event rather than using Application.Restart. 
        /// </summary>
        /// <param name="e">An UnhandledExceptionEventArgs from the UnhandledException event.</param>
        /// <returns>True if the application should continue without exiting.</returns>
        protected override bool OnUnhandledException(Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs e)
        {
            // An InvalidOperationException whose stack trace mentions HideSplashScreen is logged
            // and answered with false, without calling the base handler. Every other exception is
            // logged and passed to the base handler. Both paths pause one second first.
            if (e.Exception.GetType() == typeof(InvalidOperationException) && e.Exception.StackTrace.Contains("HideSplashScreen"))
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry("Problem unhandled exception: " + e.Exception.Message + e.Exception.StackTrace, SnapPlus.Logging.Syslog.Log.Error);
                Thread.Sleep(1000);
                return false;
            }
            else
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry("Problem unknown unhandled exception: " + e.Exception.Message + e.Exception.StackTrace, SnapPlus.Logging.Syslog.Log.Error);
                Thread.Sleep(1000);
                return base.OnUnhandledException(e);
            }
        }

 
        #region IDisposable Members

        /// <summary>
        /// Dispose the object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the object.
        /// </summary>
        /// <param name="disposing">Object is disposing</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                // Only an explicit Dispose disposes the splash form. In either case the reference
                // is cleared and later calls do nothing.
                if (disposing)
                {
                    if (SplashScreen != null)
                        SplashScreen.Dispose();
                }

                SplashScreen = null;
                this._disposed = true;
            }
        }

        #endregion
    }
}
