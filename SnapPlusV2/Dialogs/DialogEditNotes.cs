/*
 * A note editor built on a rich text box. The note can be set as plain text or as RTF, and GetNote
 * returns it in that same form. GetNotePlain always returns the plain text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Edits a note, plain text (SetNote) or formatted text (SetNoteRtf).
    /// GetNote gives the note in the form it was set; GetNotePlain its plain text.
    /// </summary>
    public class DialogEditNotes : Form
    {
        private Label labelHeader = new Label();
        private RichTextBox richTextBoxNote = new RichTextBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();
        /// <summary>
        /// Set by SetNote or SetNoteRtf; it decides whether GetNote returns Text or Rtf.
        /// </summary>
        private bool isRtf = false;

        public DialogEditNotes()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            labelHeader.Dock = DockStyle.Top;
            labelHeader.Height = 24;
            richTextBoxNote.Dock = DockStyle.Fill;
            Panel panelButtons = new Panel();
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Size = new Size(490, 40);
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOK.SetBounds(316, 8, 80, 25);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonCancel.SetBounds(402, 8, 80, 25);
            panelButtons.Controls.AddRange(new Control[] { buttonOK, buttonCancel });
            this.ClientSize = new Size(490, 300);
            this.Controls.Add(richTextBoxNote);
            this.Controls.Add(labelHeader);
            this.Controls.Add(panelButtons);
            this.CancelButton = buttonCancel;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        public void SetTitle(string title)
        {
            this.Text = title;
        }

        public void SetHeader(string header)
        {
            labelHeader.Text = header;
        }

        public void SetNote(string note)
        {
            isRtf = false;
            richTextBoxNote.Text = note ?? "";
        }

        public void SetNoteRtf(string noteRtf)
        {
            isRtf = true;
            // Only strings starting with {\rtf load as RTF; anything else loads as plain text.
            // GetNote still returns an RTF document afterwards, since isRtf stays true, so "hello"
            // comes back wrapped in RTF.
            if (!string.IsNullOrEmpty(noteRtf) && noteRtf.StartsWith(@"{\rtf"))
                richTextBoxNote.Rtf = noteRtf;
            else
                richTextBoxNote.Text = noteRtf ?? "";
        }

        public string GetNote()
        {
            return isRtf ? richTextBoxNote.Rtf : richTextBoxNote.Text;
        }

        public string GetNotePlain()
        {
            // Plain text in either mode, with any formatting dropped.
            return richTextBoxNote.Text;
        }
    }
}
