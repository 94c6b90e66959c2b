/*
 * Adds a Models menu whose single command runs every model on the current farm with a forced
 * update, enabled only while a farm database is active as checked each time the menu opens.
 */
using System;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.DejaDAL;
using SnapPlus.Models;

namespace SnapPlusV2
{
    /// <summary>
    /// Models menu: run the models on the farm (SnapPlus.Models ModelUtil).
    /// </summary>
    public partial class MainForm
    {
        partial void InitModels()
        {
            ToolStripMenuItem menu = AddMenu("&Models");
            ToolStripMenuItem item = new ToolStripMenuItem("&Run All Models") { Name = "runAllModelsToolStripMenuItem" };
            item.Click += runAllModelsToolStripMenuItem_Click;
            menu.DropDownItems.Add(item);
            menu.DropDownOpening += (s, e) => item.Enabled = GetData.Data.isFarmDatabaseActive();
        }

        private void runAllModelsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Farms farm = GetData.Data.getCurrentFarm();
            if (farm == null)
                return;

            // The status text and wait cursor are set before the run and put back after it; with
            // no current farm the command returns first.
            SetStatusText("Running the models ...");
            Cursor = Cursors.WaitCursor;
            ModelUtil models = new ModelUtil(this);
            models.ForceUpdate = ModelUpdateType.Force;
            models.RunAllModels(farm);
            Cursor = Cursors.Default;
            SetStatusText("Models done.");
            // The results log is joined one entry per line; an empty log shows no message box.
            string log = string.Join("\r\n", models.ResultsLog());
            if (log.Length > 0)
                MessageBox.Show(this, log, "Model results");
        }
    }
}
