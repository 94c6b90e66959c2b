// Small working replacement for wyDay.Controls.SplitButton, which is not served here:
// a Button whose right-hand part (or a right click) drops down its SplitMenuStrip.
using System.Drawing;
using System.Windows.Forms;

namespace wyDay.Controls
{
    public class SplitButton : Button
    {
        private const int SplitWidth = 18;

        /// <summary>The menu shown under the button when its drop-down part is clicked.</summary>
        public ContextMenuStrip SplitMenuStrip { get; set; }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (SplitMenuStrip != null && ((e.Button == MouseButtons.Left && e.X >= Width - SplitWidth) || (e.Button == MouseButtons.Right && ContextMenuStrip == null)))
            {
                SplitMenuStrip.Show(this, new Point(0, Height));
                return;
            }
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (SplitMenuStrip == null) return;
            int x = Width - SplitWidth, y = Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, x, 4, x, Height - 4);
            e.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x + 5, y - 2), new Point(x + 13, y - 2), new Point(x + 9, y + 2) });
        }
    }
}
