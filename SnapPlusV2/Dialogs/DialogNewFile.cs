/*
 * Asks for a folder and a file name and, on OK, returns the combined path. MyFilename is both
 * input and output: the form copies it into the name box when it loads and replaces it with the
 * full path on OK. MyPath reads and writes the folder box directly.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Asks for a folder and a new file name. On OK, MyFilename is the full path of the file, with the extension MyExt.
    /// </summary>
    public class DialogNewFile : Form
    {
        private Label labelFolder = new Label();
        private TextBox textBoxFolder = new TextBox();
        private Button buttonBrowse = new Button();
        private Label labelFile = new Label();
        private TextBox textBoxFile = new TextBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public string MyTitle { get { return this.Text; } set { this.Text = value; } }
        public string MyExt { get; set; } = "";
        public string MyPath { get { return textBoxFolder.Text; } set { textBoxFolder.Text = value; } }
        public string MyFilename { get; set; } = "";
        public string MyFolderPrompt { get { return labelFolder.Text; } set { labelFolder.Text = value; } }
        public string MyFilePrompt { get { return labelFile.Text; } set { labelFile.Text = value; } }

        public DialogNewFile()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            labelFolder.SetBounds(12, 9, 400, 18);
            textBoxFolder.SetBounds(12, 30, 360, 20);
            buttonBrowse.Text = "...";
            buttonBrowse.SetBounds(378, 28, 34, 23);
            buttonBrowse.Click += buttonBrowse_Click;
            labelFile.SetBounds(12, 60, 400, 18);
            textBoxFile.SetBounds(12, 81, 400, 20);
            buttonOK.Text = "OK";
            buttonOK.SetBounds(246, 116, 80, 25);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(332, 116, 80, 25);
            this.ClientSize = new Size(424, 152);
            this.Controls.AddRange(new Control[] { labelFolder, textBoxFolder, buttonBrowse, labelFile, textBoxFile, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += (s, e) => textBoxFile.Text = MyFilename;
            this.ResumeLayout(false);
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                // The browser opens at the folder already typed, and cancelling it keeps that
                // folder.
                fbd.SelectedPath = MyPath;
                if (fbd.ShowDialog(this) == DialogResult.OK)
                    MyPath = fbd.SelectedPath;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string name = textBoxFile.Text.Trim();
            // An empty name, a name with characters not allowed in a file name such as \ or :, or
            // a folder that does not exist keeps the dialog open.
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !Directory.Exists(MyPath))
            {
                MessageBox.Show(this, "Enter a file name and an existing folder.", MyTitle);
                return;
            }
            // Adds the extension unless the name already ends with it in any case: with ".txt",
            // "plan" becomes "plan.txt" and "plan.TXT" stays as it is.
            if (!string.IsNullOrEmpty(MyExt) && !name.EndsWith(MyExt, StringComparison.OrdinalIgnoreCase))
                name += MyExt;
            MyFilename = Path.Combine(MyPath, name);
            this.DialogResult = DialogResult.OK;
        }
    }
}
