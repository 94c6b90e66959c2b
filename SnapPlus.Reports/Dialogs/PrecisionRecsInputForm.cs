using System.Windows.Forms;
using SnapPlus.Models;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Input of the precision recommendations: crop year and whether to give every yield.
    /// </summary>
    public class PrecisionRecsInputForm : ReportInputDialog
    {
        private readonly CheckBox checkBoxAllYields = new CheckBox { Text = "All yields", AutoSize = true, Checked = true };

        public PrecisionRecsInputForm(string reportName)
            : base("SnapPlus " + reportName, new[] { "Crop Year:" }, true, false)
        {
            AddInput(checkBoxAllYields);
            Finish();
        }

        public int GetCropYear()
        {
            return (int)SY.Value;
        }

        public bool DoAllYields()
        {
            return checkBoxAllYields.Checked;
        }
    }
}
