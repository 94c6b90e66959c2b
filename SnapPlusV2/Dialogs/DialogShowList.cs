/*
 * Shows lines in a read-only, unwrapped text box, with an optional caption above and a button bar
 * below; one of the Init overloads fills them after construction. By default it only informs, and
 * OK and Esc both close it. SetEnableOK adds Cancel and moves Esc to it. The folder overload shows
 * Save, which writes the shown lines to a text file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Shows a list of lines (messages, warnings, names) under a caption. With SetEnableOK it asks to confirm
    /// (OK/Cancel); with a folder given the list can be saved there as a text file.
    /// </summary>
    public class DialogShowList : Form
    {
        private Label labelCaption = new Label();
        private TextBox textBoxList = new TextBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();
        private Button buttonSave = new Button();
        /// <summary>
        /// Empty until the folder overload of Init sets it; the Save button is visible only then.
        /// </summary>
        private string saveFolder = "";

        public DialogShowList()
        {
            InitializeComponent();
        }

        public DialogShowList(string title, List<string> list) : this()
        {
            Init(title, list);
        }

        /// <summary>
        /// The Fill text box is added before the caption and the button bar, so it docks last and
        /// takes only the space they leave. Esc is tied to OK until SetEnableOK. OK closes the form
        /// itself when it is shown modeless, because DialogResult alone does not close a modeless
        /// form.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            labelCaption.Dock = DockStyle.Top;
            labelCaption.AutoSize = false;
            labelCaption.Height = 0;
            textBoxList.Multiline = true;
            textBoxList.ReadOnly = true;
            textBoxList.ScrollBars = ScrollBars.Both;
            textBoxList.WordWrap = false;
            textBoxList.Dock = DockStyle.Fill;
            textBoxList.BackColor = SystemColors.Window;
            Panel panelButtons = new Panel();
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Size = new Size(580, 40);
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOK.SetBounds(400, 8, 80, 25);
            buttonOK.Click += (s, e) => { if (!Modal) Close(); };
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonCancel.SetBounds(490, 8, 80, 25);
            buttonCancel.Visible = false;
            buttonSave.Text = "Save...";
            buttonSave.SetBounds(8, 8, 80, 25);
            buttonSave.Visible = false;
            buttonSave.Click += buttonSave_Click;
            panelButtons.Controls.AddRange(new Control[] { buttonOK, buttonCancel, buttonSave });
            this.ClientSize = new Size(580, 400);
            this.Controls.Add(textBoxList);
            this.Controls.Add(labelCaption);
            this.Controls.Add(panelButtons);
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonOK;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        public void Init(string title, List<string> list)
        {
            Init(title, "", list);
        }

        public void Init(string title, string caption, List<string> list)
        {
            this.Text = title;
            labelCaption.Text = caption;
            // An empty caption keeps the label at zero height, so Init(title, list) shows no
            // caption row.
            labelCaption.Height = string.IsNullOrEmpty(caption) ? 0 : 30;
            // A null list shows an empty box.
            textBoxList.Lines = list == null ? new string[0] : list.ToArray();
            textBoxList.SelectionStart = 0;
        }

        public void Init(string title, string caption, string folder, List<string> list)
        {
            Init(title, caption, list);
            saveFolder = folder;
            buttonSave.Visible = true;
        }

        /// <summary>Ask to confirm: OK and Cancel.</summary>
        public void SetEnableOK()
        {
            buttonCancel.Visible = true;
            // Esc now cancels instead of acting as OK.
            this.CancelButton = buttonCancel;
        }

        public void SetFontSize(float size)
        {
            // Keeps the font family and takes the new size; the Font(FontFamily, float)
            // constructor gives a regular style.
            textBoxList.Font = new Font(textBoxList.Font.FontFamily, size);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.InitialDirectory = saveFolder;
                // Suggests the window title as the file name, e.g. a title of Warnings gives
                // Warnings.txt.
                sfd.FileName = this.Text + ".txt";
                sfd.Filter = "Text files (*.txt)|*.txt";
                if (sfd.ShowDialog(this) == DialogResult.OK)
                    File.WriteAllLines(sfd.FileName, textBoxList.Lines);
            }
        }
    }
}
