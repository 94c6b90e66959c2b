/*
 * Shows a file path in a single-row text box with a browse button beside it. The set methods seed
 * both the text box and the open-file dialog, and a confirmed dialog choice replaces the box text
 * with the full chosen path. setFileName builds its text from the dialog's current
 * InitialDirectory, so calling setFilePath first decides which folder the name is joined to.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace SnapPlus.UI.ControlLibrary
{
    public partial class EditBoxFileBrowser : UserControl
    {
        //*** Constructor ***//

        public EditBoxFileBrowser()
        {
            InitializeComponent();
        }

        public EditBoxFileBrowser(string initialPath)
        {
            InitializeComponent();
            setFilePath(initialPath);
        }

        //*** Public Methods ***//

        public void setFilePath(string initialPath)
        {
            try
            {
                openFileDialog1.FileName = Path.GetFileName(initialPath);
                // Only an existing folder is kept; a missing folder, or a path that makes Path
                // throw, falls back to C:\ in both the dialog and the box.
                if (Directory.Exists(Path.GetDirectoryName(initialPath)))
                {
                    openFileDialog1.InitialDirectory = Path.GetDirectoryName(initialPath);
                    textBoxFilePath.Text = initialPath;
                }
                else
                {
                    openFileDialog1.InitialDirectory = "C:\\";
                    textBoxFilePath.Text = "C:\\";
                }
            }
            catch
            {
                openFileDialog1.InitialDirectory = "C:\\";
                textBoxFilePath.Text = "C:\\";
            }
        }

        public void setFileName(string initialName)
        {
            try
            {
                openFileDialog1.FileName = Path.GetFileName(initialName);
                // Joins the name as given, not the trimmed file name, to the dialog folder; on
                // failure the box shows just the folder and the dialog name is cleared.
                textBoxFilePath.Text = openFileDialog1.InitialDirectory + "\\" + initialName;
            }
            catch
            {
                openFileDialog1.FileName = "";
                textBoxFilePath.Text = openFileDialog1.InitialDirectory;
            }
        }

        public void setTitle(string title)
        {
            openFileDialog1.Title = title;
        }

        //*** Control Events ***//
        
        void buttonFileBrowser_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                textBoxFilePath.Text = openFileDialog1.FileName;
        }
    }
}
