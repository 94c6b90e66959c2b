using System.Windows.Forms;
using SnapPlus.Models;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Input of the transect survey: whether to rerun the erosion model on every field.
    /// </summary>
    public class TransectSurveyInputForm : ReportInputDialog
    {
        private readonly CheckBox checkBoxForce = new CheckBox { Text = "Rerun the erosion model for all fields", AutoSize = true };

        public TransectSurveyInputForm(string reportTitle)
            : base(reportTitle, new string[0], true, true)
        {
            AddInput(checkBoxForce);
            Finish();
        }

        public ModelUpdateType UpdateType
        {
            get { return checkBoxForce.Checked ? ModelUpdateType.Force : ModelUpdateType.Invalid; }
        }
    }
}
