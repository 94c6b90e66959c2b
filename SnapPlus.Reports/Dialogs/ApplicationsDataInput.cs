using System.Windows.Forms;
using SnapPlus.Models;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Input of the applications data dump: start and end year.
    /// </summary>
    public class ApplicationsDataInput : ReportInputDialog
    {
        public ApplicationsDataInput()
            : base("SnapPlus Applications Data", new[] { "Start Year:", "End Year:" }, false, false)
        {
            Finish();
        }
    }
}
