using System;
using System.Drawing;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Shows a web page or a local (html) file in a window.
    /// </summary>
    public class DialogBrowser : Form
    {
        private WebBrowser webBrowser = new WebBrowser();

        public DialogBrowser()
        {
            this.SuspendLayout();
            webBrowser.Dock = DockStyle.Fill;
            this.Controls.Add(webBrowser);
            this.ClientSize = new Size(800, 600);
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        public void Init(string title, string url)
        {
            this.Text = title;
            webBrowser.Navigate(url);
        }
    }
}
