/*
 * A one-line text prompt with a caption, an initial value, and OK and Cancel buttons. The caller
 * checks the dialog result, then reads the text through GetResult.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SnapPlus.Models.Exerciser
{
    /// <summary>
    /// Asks for one line of text (the batch run name).
    /// </summary>
    public class InputBox : Form
    {
        private Label labelPrompt = new Label();
        private TextBox textBox = new TextBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public InputBox(string prompt, string title, string value)
        {
            this.SuspendLayout();
            labelPrompt.SetBounds(12, 9, 360, 20);
            textBox.SetBounds(12, 34, 360, 20);
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(206, 66, 80, 25);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(292, 66, 80, 25);
            this.Controls.AddRange(new Control[] { labelPrompt, textBox, buttonOK, buttonCancel });
            this.ClientSize = new Size(384, 100);
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            // The fixed border keeps the 384 by 100 client area, so the text box never stretches.
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);

            this.Text = title;
            labelPrompt.Text = prompt;
            // The given value is shown as the starting text, so pressing OK without typing returns
            // it, trimmed.
            textBox.Text = value;
        }

        public string GetResult()
        {
            // Leading and trailing spaces are cut, so input made only of spaces comes back as an
            // empty string.
            return textBox.Text.Trim();
        }
    }
}
