using System.Windows.Forms;
using SnapPlus.Models;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Input of the nutrient management plan: year and field notes.
    /// </summary>
    public class NutrientManagementPlanInputForm : ReportInputDialog
    {
        public CheckBox checkBox2 = new CheckBox { Text = "Include field notes", AutoSize = true };

        public NutrientManagementPlanInputForm(string reportTitle)
            : base(reportTitle, new[] { "Crop Year:" }, true, true)
        {
            AddInput(checkBox2);
            Finish();
        }
    }
}
