using System.Windows.Forms;
using SnapPlus.Models;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Input of the multi-year reports: start and end year, collection, preparer.
    /// </summary>
    public class NarrativeReportInputForm : ReportInputDialog
    {
        public NarrativeReportInputForm(string reportTitle)
            : base(reportTitle, new[] { "Start Year:", "End Year:" }, true, true)
        {
            Finish();
        }
    }
}
