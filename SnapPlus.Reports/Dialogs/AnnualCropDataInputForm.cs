using System.Windows.Forms;
using SnapPlus.Models;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Input of the annual cropping data dump: start and end year.
    /// </summary>
    public class AnnualCropDataInputForm : ReportInputDialog
    {
        public AnnualCropDataInputForm()
            : base("SnapPlus Annual Cropping Data", new[] { "Start Year:", "End Year:" }, false, false)
        {
            Finish();
        }
    }
}
