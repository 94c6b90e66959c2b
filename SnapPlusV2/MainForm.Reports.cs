/*
 * Adds a Reports menu whose single item opens the reports window modally.
 */
using System;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.Reports;

namespace SnapPlusV2
{
    /// <summary>
    /// Reports menu: the reports screen (SnapPlus.Reports SnapPlusReports).
    /// </summary>
    public partial class MainForm
    {
        partial void InitReports()
        {
            ToolStripMenuItem menu = AddMenu("&Reports");
            AddMenuItem(menu, "&Reports...", reports_Click);
            // The Reports item is the menu's only item, so index 0 is it; it is enabled only while
            // a farm database is active.
            menu.DropDownOpening += (s, e) => menu.DropDownItems[0].Enabled = GetData.Data.isFarmDatabaseActive();
        }

        private void reports_Click(object sender, EventArgs e)
        {
            using (SnapPlusReports reports = new SnapPlusReports())
                reports.ShowDialog(this);
        }
    }
}
