/*
 * Builds the soil conservation report dialog: no labelled inputs and one public field-notes
 * checkbox, which starts unchecked and is added to the base dialog before Finish.
 */
using System.Windows.Forms;
using SnapPlus.Models;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Input of the soil conservation report.
    /// </summary>
    public class SoilConservationInputForm : ReportInputDialog
    {
        public CheckBox chkIncludeFieldNotes = new CheckBox { Text = "Include field notes", AutoSize = true };

        public SoilConservationInputForm(string reportTitle)
            : base(reportTitle, new string[0], true, true)
        {
            AddInput(chkIncludeFieldNotes);
            Finish();
        }
    }
}
