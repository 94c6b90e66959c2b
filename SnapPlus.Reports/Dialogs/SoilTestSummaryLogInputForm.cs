/*
 * Builds the soil test sample log dialog with two public checkboxes, both unchecked at start; its
 * last base-constructor argument is false, where the other report dialogs here pass true.
 */
using System.Windows.Forms;
using SnapPlus.Models;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Input of the soil test sample log.
    /// </summary>
    public class SoilTestSummaryLogInputForm : ReportInputDialog
    {
        public CheckBox checkBox1 = new CheckBox { Text = "Include plow depth", AutoSize = true };
        public CheckBox checkBox3 = new CheckBox { Text = "Most recent test only", AutoSize = true };

        public SoilTestSummaryLogInputForm()
            : base("SnapPlus Soil Test - Sample Log", new string[0], true, false)
        {
            AddInput(checkBox1);
            AddInput(checkBox3);
            Finish();
        }
    }
}
