using System.Drawing;
using System.Windows.Forms;

namespace SnapPlus.Models.DisplayResults
{
    /// <summary>
    /// Shows a model results dump (the text of DumpToText) in a read-only window.
    /// </summary>
    public class DisplayDump : Form
    {
        private TextBox textBox = new TextBox();

        public DisplayDump(string text)
        {
            textBox.Multiline = true;
            textBox.ReadOnly = true;
            textBox.ScrollBars = ScrollBars.Both;
            textBox.WordWrap = false;
            textBox.Font = new Font(FontFamily.GenericMonospace, 9f);
            textBox.Dock = DockStyle.Fill;
            textBox.Text = text;
            this.Controls.Add(textBox);
            this.ClientSize = new Size(800, 600);
            this.Text = "Model results";
        }
    }
}
