using System.Windows.Forms;
using SnapPlus.Models;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Input of the field data and 590 assessment plan: field notes, collection, preparer.
    /// </summary>
    public class FieldData590InputForm : ReportInputDialog
    {
        public CheckBox checkBox2 = new CheckBox { Text = "Include field notes", AutoSize = true };

        public FieldData590InputForm(string reportTitle)
            : base(reportTitle, new string[0], true, true)
        {
            AddInput(checkBox2);
            Finish();
        }
    }
}
