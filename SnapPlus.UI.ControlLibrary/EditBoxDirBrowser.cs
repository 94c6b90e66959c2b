/*
 * A text box showing a folder path, next to a button that opens a folder browser dialog. The
 * dialog's SelectedPath is the value read back, and the text box is only updated to match it:
 * after an OK in the dialog, or when a path is set through InitialPath or SetDirectoryPath.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security;
using System.Windows.Forms;

namespace SnapPlus.UI.ControlLibrary
{
    public partial class EditBoxDirBrowser : UserControl
    {
        private string m_initialPath;

        public EditBoxDirBrowser()
        {
            InitializeComponent();
        }
        public EditBoxDirBrowser(string initialPath)
        {
            InitializeComponent();
            this.AutoSize = true;
            InitialPath = initialPath;
        }

        /// <summary>
        /// Setting this stores the raw value and passes it through SetDirectoryPath, so the shown
        /// folder can differ from the stored value.
        /// </summary>
        public string InitialPath 
        { 
            get { return m_initialPath; }
            set 
            { 
                m_initialPath = value;
                SetDirectoryPath(InitialPath);
            }
        }

        public string SelectedPath
        {
            get { return folderBrowserDialog1.SelectedPath; }
            set { folderBrowserDialog1.SelectedPath = value; }
        }

        /// <summary>
        /// Uses the parent folder of the given path if that folder exists: "C:\Data\a.txt" gives
        /// "C:\Data", and "C:\Data" gives "C:\". A null path or a missing folder falls back to C:\,
        /// as does any exception, such as one from an invalid path.
        /// </summary>
        public void SetDirectoryPath(string initialPath)
        {
            try
            {
                if (Directory.Exists(Path.GetDirectoryName(initialPath)))
                {
                    folderBrowserDialog1.SelectedPath = Path.GetDirectoryName(initialPath);
                    textBoxDirPath.Text = Path.GetDirectoryName(initialPath);
                }
                else
                {
                    folderBrowserDialog1.SelectedPath = @"C:\";
                    textBoxDirPath.Text = @"C:\";
                }
            }
            catch 
            {
                folderBrowserDialog1.SelectedPath = @"C:\";
                textBoxDirPath.Text = @"C:\";
            }
        }

        /// <summary>
        /// Returns the dialog's path, so text typed into the box by hand is not reflected here.
        /// </summary>
        public string GetDirectoryPath()
        {
            return folderBrowserDialog1.SelectedPath;
        }

        public void SetDescription(string desc)
        {
            folderBrowserDialog1.Description = desc;
        }


        private void buttonDirBrowser_Click(object sender, EventArgs e)
        {
            DialogResult Result = folderBrowserDialog1.ShowDialog();
            // Cancelling the dialog leaves the text box unchanged.
            if (Result == DialogResult.OK)
            {
                textBoxDirPath.Text = folderBrowserDialog1.SelectedPath;
            }
        }
    }
}
