using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using SnapPlusV2.Events;
using SnapPlusV2.Menus;
using Syslog = SnapPlus.Logging.Syslog;

namespace SnapPlusV2
{
    /// <summary>
    /// The main window: the File menu (new, open, recent, close), a tab for each screen and the
    /// status bar. The screens of each part join in the MainForm.*.cs files through the Init*
    /// hooks below, and follow the open farm database through FarmOpened and FarmClosed.
    /// </summary>
    public partial class MainForm : Form
    {
        const string className = "MainForm: ";

        readonly SettingsUtil settingsUtil = new SettingsUtil();
        readonly RecentDatabasesMenu recentDatabases;
        readonly string startFile;
        /// <summary>This session's row in the open database's user log.</summary>
        dbUsers currentUser;

        /// <summary>Raised after a farm database was opened; each screen refreshes from it.</summary>
        event EventHandler FarmOpened;
        /// <summary>Raised before the farm database is closed; each screen saves its pending input.</summary>
        event EventHandler FarmClosing;
        /// <summary>Raised after the farm database was closed; each screen clears itself.</summary>
        event EventHandler FarmClosed;
        /// <summary>Raised when another field was made current; the field's screens refresh.</summary>
        event EventHandler FieldChanged;

        // The screens of the parts in the build (each implemented in its MainForm.*.cs file).
        partial void InitFarmScreen();
        partial void InitFieldScreens();
        partial void InitCropScreens();
        partial void InitNutrientScreens();
        partial void InitMapScreens();
        partial void InitModels();
        partial void InitReports();
        partial void InitConvert();
        partial void SelectField(Guid fieldID);
        partial void SelectCropYear(int cropYear);

        public MainForm(ReadOnlyCollection<string> commandLineArgs)
        {
            InitializeComponent();

            settingsUtil.LoadSettings();
            Icon = Properties.Resources.SnapPlus;
            Text = "SnapPlus " + Parsers.Data.getProductVersion(typeof(MainForm));
            Location = Properties.Settings.Default.WindowLocation;
            Size = Properties.Settings.Default.WindowSize;
            recentDatabases = new RecentDatabasesMenu(recentDatabasesToolStripMenuItem, recentDatabase_Click, Icon);

            GetLookup.Data.InitializeLookup(Paths.SnapPlusLookupDBFile);
            SharedDataAccess.Data.Init(Paths.SnapPlusSharedDBFile);
            ModelData.Data.ModelDataChanged += ModelData_ModelDataChanged;

            InitFarmScreen();
            InitFieldScreens();
            InitCropScreens();
            InitNutrientScreens();
            InitMapScreens();
            InitModels();
            InitReports();
            InitConvert();

            // A farm database named on the command line is opened once the window is shown.
            if (commandLineArgs != null)
            {
                foreach (string arg in commandLineArgs)
                {
                    if (File.Exists(arg))
                    {
                        startFile = arg;
                        break;
                    }
                }
            }
            EnableMenus();
        }

        #region Farm database

        /// <summary>
        /// Creates a new farm database with one farm named after the file, and opens it.
        /// </summary>
        public bool CreateDatabase(string fileName)
        {
            CloseDatabase();
            if (!UpdateData.Data.CreateFarm(fileName))
            {
                SetStatusText("Could not create " + fileName);
                return false;
            }
            if (GetData.Data.InitializeData(fileName) < 0 || !GetData.Data.isDatabaseActive())
            {
                SetStatusText("Could not open " + fileName);
                return false;
            }
            Farms farm = new Farms();
            farm.Name = Path.GetFileNameWithoutExtension(fileName);
            UpdateData.Data.AddToList(farm, true);
            dbVersion version = UpdateData.Data.AdddbVersion_NewDatabase(fileName);
            // The map farm row, which every field added later refers to.
            UpdateData.Data.UpdateSnapMapFarm(version.Version);
            GetData.Data.CloseData();

            return OpenDatabase(fileName);
        }

        /// <summary>
        /// Opens a farm database: the screens refresh from it and it goes on the recent list.
        /// </summary>
        public bool OpenDatabase(string fileName)
        {
            string strMethodNameLabel = className + "OpenDatabase() ";
            if (!File.Exists(fileName))
            {
                SetStatusText("File not found: " + fileName);
                return false;
            }
            CloseDatabase();

            Cursor = Cursors.WaitCursor;
            try
            {
                GetData.Data.InitializeData(fileName);
                if (!GetData.Data.isDatabaseActive())
                {
                    SetStatusText("Could not open " + fileName);
                    return false;
                }
                // This session's user row, then the repair passes that a database saved by an older
                // version needs.
                Version version = typeof(MainForm).Assembly.GetName().Version;
                currentUser = UpdateData.Data.AddbUser_StartSession(0);
                currentUser.Major = version.Major;
                currentUser.Minor = version.Minor;
                currentUser.Build = version.Build;
                currentUser.ReleaseNumber = version.Revision;
                var changedAll = new System.Collections.Generic.List<Guid>();
                var changedNonErosion = new System.Collections.Generic.List<Guid>();
                new SnapPlus.DataClasses.DatabaseMaint.RepairDatabase().UpdateRepairDatabase(GetData.Data.getCurrentFarm().ID,
                    new System.Collections.Generic.List<int>(), new System.Collections.Generic.List<int> { version.Major, version.Minor, version.Build, version.Revision },
                    true, ref currentUser, ref changedAll, ref changedNonErosion);
                ModelData.Data.Init(GetData.Data.getCurrentFarm());

                recentDatabases.Add(fileName);
                recentDatabases.SaveSettings();
                Properties.Settings.Default.Save();

                FarmOpened?.Invoke(this, EventArgs.Empty);
                SetStatusText(fileName);
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, strMethodNameLabel, Syslog.Log.Error);
                SetStatusText("Could not open " + fileName + ": " + ex.Message);
                // A file that is not a farm database is let go rather than left half open.
                GetData.Data.CloseData();
            }
            finally
            {
                Cursor = Cursors.Default;
                EnableMenus();
            }
            return GetData.Data.isDatabaseActive();
        }

        /// <summary>
        /// Closes the open farm database, if any; the screens clear themselves.
        /// </summary>
        public void CloseDatabase()
        {
            if (!GetData.Data.isDatabaseActive())
                return;

            FarmClosing?.Invoke(this, EventArgs.Empty);
            UpdateData.Data.UpdatedbUser_EndSession(ref currentUser);
            DataAccess.Data.Save(false);
            DataAccess.Data.Close();
            FarmClosed?.Invoke(this, EventArgs.Empty);
            SetCurrentFieldAndCropYearText("", 0);
            SetStatusText("");
            EnableMenus();
        }

        private void EnableMenus()
        {
            closeToolStripMenuItem.Enabled = GetData.Data.isDatabaseActive();
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog.InitialDirectory = Paths.MySnapPlusDataDir;
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
                return;
            if (File.Exists(saveFileDialog.FileName))
            {
                SetStatusText(saveFileDialog.FileName + " already exists.");
                return;
            }
            CreateDatabase(saveFileDialog.FileName);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialog.InitialDirectory = Paths.MySnapPlusDataDir;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                OpenDatabase(openFileDialog.FileName);
        }

        private void recentDatabase_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null)
                return;
            if (!OpenDatabase(item.Text))
                recentDatabases.Remove(item.Text);
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseDatabase();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Window

        private void MainForm_Shown(object sender, EventArgs e)
        {
            if (startFile != null)
                OpenDatabase(startFile);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseDatabase();
            if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.WindowLocation = Location;
                Properties.Settings.Default.WindowSize = Size;
            }
            recentDatabases.SaveSettings();
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Adds a screen on its own tab.
        /// </summary>
        private TabPage AddTab(string text, Control screen)
        {
            TabPage page = new TabPage(text);
            page.Name = "tabPage" + screen.GetType().Name;
            screen.Dock = DockStyle.Fill;
            page.Controls.Add(screen);
            tabControlMain.TabPages.Add(page);
            return page;
        }

        /// <summary>
        /// Adds a top menu (e.g. Models, Reports) after the File menu.
        /// </summary>
        private ToolStripMenuItem AddMenu(string text)
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(text);
            menuStripMain.Items.Add(menu);
            return menu;
        }

        #endregion

        #region Status bar and the calls of the screens

        public void SetStatusText(string text)
        {
            toolStripStatusLabelText.Text = text;
            statusStripMain.Refresh();
        }

        /// <summary>
        /// Shows a progress text and percent; a percent below 0 ends the progress.
        /// </summary>
        public void SetStatusProgress(string text, int percent)
        {
            toolStripStatusLabelText.Text = text;
            toolStripProgressBar.Value = Math.Max(0, Math.Min(100, percent));
            statusStripMain.Refresh();
        }

        private void Tab_ReportProgress(object sender, ReportProgressEventArgs e)
        {
            SetStatusProgress(e.Message, e.PercentDone);
        }

        private void ModelData_ModelDataChanged(object sender, ModelDataChangedEventArgs e)
        {
            SetStatusText("Model inputs changed: " + e.Count.ToString() + " change(s) pending for the field.");
        }

        private void OnFieldChanged()
        {
            FieldChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SetCurrentFieldAndCropYearText(string fieldName, int cropYear)
        {
            toolStripStatusLabelField.Text = string.IsNullOrEmpty(fieldName) ? "" : fieldName + "  " + cropYear.ToString();
        }

        /// <summary>
        /// The nutrient planner moved to another field: the main window follows it.
        /// </summary>
        public void RefreshNAPField(Guid fieldID)
        {
            SelectField(fieldID);
        }

        /// <summary>
        /// The nutrient planner moved to another crop year: the main window follows it.
        /// </summary>
        public void RefreshNAPCropYear(int cropYear)
        {
            SelectCropYear(cropYear);
        }

        #endregion
    }
}

namespace SnapPlusV2.MainFrm
{
    // Named by a using in Tabs/UserControlFields.cs; the main window itself is SnapPlusV2.MainForm.
}
