using System.Windows.Forms;
using SnapPlus.Models;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Input of the one-year CAFO reports: year, collection, preparer.
    /// </summary>
    public class InputForm : ReportInputDialog
    {
        public InputForm(string reportTitle)
            : base(reportTitle, new[] { "Crop Year:" }, true, true)
        {
            Finish();
        }
    }
}
