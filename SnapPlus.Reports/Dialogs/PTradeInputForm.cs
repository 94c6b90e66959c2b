using System.Windows.Forms;
using SnapPlus.Models;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Input of the P and sediment trade reports: year and whether to rerun the models.
    /// </summary>
    public class PTradeInputForm : ReportInputDialog
    {
        private readonly CheckBox checkBoxForce = new CheckBox { Text = "Rerun the models for all fields", AutoSize = true };

        public PTradeInputForm(string reportName)
            : base("SnapPlus " + reportName, new[] { "Crop Year:" }, true, true)
        {
            AddInput(checkBoxForce);
            Finish();
        }

        public ModelUpdateType ModelUpdate
        {
            get { return checkBoxForce.Checked ? ModelUpdateType.Force : ModelUpdateType.Invalid; }
        }
    }
}
