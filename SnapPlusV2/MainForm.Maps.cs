/*
 * Adds a read-only Maps tab bound to MapsTab's grid data and a Maps menu that opens the map report
 * data dialog. On FarmOpened, MapsTab is initialised with the field count and the grid bound; on
 * FarmClosed the grid is unbound first and MapsTab reset to zero fields.
 */
using System;
using System.Windows.Forms;
using SnapPlus;
using SnapPlusV2.SnapMap;
using SnapPlusV2.Tabs;

namespace SnapPlusV2
{
    /// <summary>
    /// The maps tab (MapsTab's grid) and the map report data dialog (MapReportsData).
    /// </summary>
    public partial class MainForm
    {
        DataGridView dataGridViewMaps;

        partial void InitMapScreens()
        {
            dataGridViewMaps = new DataGridView { Name = "dataGridViewMaps", ReadOnly = true, AllowUserToAddRows = false };
            AddTab("Maps", dataGridViewMaps);

            ToolStripMenuItem item = new ToolStripMenuItem("Map &Report Data...") { Name = "mapReportDataToolStripMenuItem" };
            item.Click += mapReportDataToolStripMenuItem_Click;
            AddMenu("M&aps").DropDownItems.Add(item);

            FarmOpened += (s, e) =>
            {
                MapsTab.Data.Init(DataAccess.Data.FieldsList.Count);
                dataGridViewMaps.DataSource = MapsTab.Data.GridDataSource;
            };
            FarmClosed += (s, e) =>
            {
                dataGridViewMaps.DataSource = null;
                MapsTab.Data.Init(0);
            };
        }

        /// <summary>
        /// Does nothing without a farm database; after OK, a non-null result has its fields,
        /// applications, models and labels flags echoed in the status bar.
        /// </summary>
        private void mapReportDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!GetData.Data.isFarmDatabaseActive())
                return;
            using (MapReportsData dlg = new MapReportsData())
            {
                // Each opening starts from a fresh TReportDataInputs.
                dlg.Init(new TReportDataInputs());
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                TReportDataOutputs results = dlg.getResults();
                if (results != null)
                    SetStatusText("Map report data: fields " + results.Flags.Fields + ", applications " + results.Flags.Applications +
                                  ", models " + results.Flags.Models + ", labels " + results.Flags.Labels);
            }
        }
    }
}
