/*
 * A tree view that drops left-button double-click messages before the base TreeView handles them,
 * while every other window message passes through unchanged.
 */
using System.Windows.Forms;

namespace SnapPlusV2.Database
{
    internal class TreeViewDB : TreeView
    {
        protected override void WndProc(ref Message m)
        {
            // Ignore left-button double-clicks.
            if (m.Msg != 0x0203)/*WM_LBUTTONDBLCLK*/
                base.WndProc(ref m);
        }
    }
}
