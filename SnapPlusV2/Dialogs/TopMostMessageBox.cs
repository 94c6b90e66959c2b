using System;
using System.Drawing;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// A message box that stays on top of the other windows, shown near the given location or owner.
    /// </summary>
    public static class TopMostMessageBox
    {
        public static DialogResult Show(string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None)
        {
            Form owner = Form.ActiveForm;
            return Show(owner == null ? Point.Empty : owner.Location, text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None)
        {
            Control control = owner as Control;
            return Show(control == null ? Point.Empty : control.PointToScreen(Point.Empty), text, caption, buttons, icon);
        }

        public static DialogResult Show(Point location, string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None)
        {
            // An invisible top most form at the location owns the message box.
            using (Form topmostForm = new Form())
            {
                topmostForm.Size = new Size(1, 1);
                topmostForm.StartPosition = FormStartPosition.Manual;
                topmostForm.Location = location;
                topmostForm.ShowInTaskbar = false;
                topmostForm.FormBorderStyle = FormBorderStyle.None;
                topmostForm.Opacity = 0;
                topmostForm.TopMost = true;
                topmostForm.Show();
                topmostForm.Focus();
                DialogResult result = MessageBox.Show(topmostForm, text, caption, buttons, icon);
                topmostForm.Close();
                return result;
            }
        }
    }
}
