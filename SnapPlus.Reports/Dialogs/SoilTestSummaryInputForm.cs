/*
 * Builds the soil test summary dialog with a fixed title, no labelled inputs and four public
 * checkboxes that callers read directly after the dialog is shown.
 */
using System.Windows.Forms;
using SnapPlus.Models;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Input of the soil test summary.
    /// </summary>
    public class SoilTestSummaryInputForm : ReportInputDialog
    {
        public CheckBox checkBox1 = new CheckBox { Text = "Short version", AutoSize = true };
        public CheckBox checkBox2 = new CheckBox { Text = "Most recent test only", AutoSize = true };
        public CheckBox checkBox3 = new CheckBox { Text = "Include samples", AutoSize = true };
        public CheckBox checkBoxIncludeSoilTestNeeded = new CheckBox { Text = "Include year soil test is needed", AutoSize = true };

        public SoilTestSummaryInputForm()
            : base("SnapPlus Soil Test Summary", new string[0], true, true)
        {
            // Each AddInput call comes before Finish; all four boxes start unchecked because none
            // sets Checked.
            AddInput(checkBox1);
            AddInput(checkBox2);
            AddInput(checkBox3);
            AddInput(checkBoxIncludeSoilTestNeeded);
            Finish();
        }
    }
}
