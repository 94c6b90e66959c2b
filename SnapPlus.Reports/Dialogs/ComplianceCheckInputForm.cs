using System.Windows.Forms;
using SnapPlus.Models;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Input of the compliance check: years, plan year and the P2O5 590 method (set from the farm).
    /// </summary>
    public class ComplianceCheckInputForm : ReportInputDialog
    {
        public RadioButton radioPI = new RadioButton { Text = "PI", AutoSize = true };
        public RadioButton radioSoilTP = new RadioButton { Text = "Soil Test P", AutoSize = true };
        public RadioButton radioBoth = new RadioButton { Text = "Both", AutoSize = true };

        public ComplianceCheckInputForm()
            : base("SnapPlus Compliance Check Report", new[] { "Start Year:", "End Year:", "Plan Year:" }, true, true)
        {
            FlowLayoutPanel method = new FlowLayoutPanel { AutoSize = true };
            method.Controls.AddRange(new Control[] { radioPI, radioSoilTP, radioBoth });
            AddInput("590 Soil Test P or PI", method);
            // The farm stores 0 for both, 1 for soil test P and 2 for PI.
            DejaDAL.Farms farm = GetData.Data.getCurrentFarm();
            int strategy = (farm == null) ? 0 : farm.PManagementStrategy;
            radioPI.Checked = strategy == 2;
            radioSoilTP.Checked = strategy == 1;
            radioBoth.Checked = strategy != 1 && strategy != 2;
            Finish();
        }
    }
}
