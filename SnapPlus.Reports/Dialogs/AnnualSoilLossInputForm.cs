/*
 * Builds the annual soil loss and PI report options: no year pickers, two checkboxes that callers
 * read directly, then the sub-farm and preparer choices.
 */
using System.Windows.Forms;
using SnapPlus.Models;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Input of the annual soil loss and annual PI reports.
    /// </summary>
    public class AnnualSoilLossInputForm : ReportInputDialog
    {
        public CheckBox chkIncludeFieldNotes = new CheckBox { Text = "Include field notes", AutoSize = true };
        public CheckBox chxIncludeResidueCvr = new CheckBox { Text = "Include spring surface residue cover", AutoSize = true };

        public AnnualSoilLossInputForm(string reportTitle)
            : base(reportTitle, new string[0], true, true)
        {
            // The checkboxes must be added before Finish, which appends the sub-farm, preparer and
            // buttons after them.
            AddInput(chkIncludeFieldNotes);
            AddInput(chxIncludeResidueCvr);
            Finish();
        }
    }
}
