/*
 * Builds the spreading plan dialog with one labelled input, "Crop Year:", two radio buttons
 * choosing separate or consolidated sources, and two checkboxes for cost and field notes.
 */
using System.Windows.Forms;
using SnapPlus.Models;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Input of the spreading plan: year, separate or consolidated sources, costs, field notes.
    /// </summary>
    public class SpreadingPlanInputForm : ReportInputDialog
    {
        /// <summary>
        /// Checked at start, so separate sources is the choice when the user changes nothing.
        /// </summary>
        public RadioButton radioButton1 = new RadioButton { Text = "Manure and fertilizer separate", AutoSize = true, Checked = true };
        public RadioButton radioButton2 = new RadioButton { Text = "Consolidated", AutoSize = true };
        public CheckBox checkBox1 = new CheckBox { Text = "Include cost", AutoSize = true };
        public CheckBox checkBox2 = new CheckBox { Text = "Include field notes", AutoSize = true };

        public SpreadingPlanInputForm()
            : base("SnapPlus $Spreading Plan", new[] { "Crop Year:" }, true, true)
        {
            AddInput(radioButton1);
            AddInput(radioButton2);
            AddInput(checkBox1);
            AddInput(checkBox2);
            Finish();
        }
    }
}
