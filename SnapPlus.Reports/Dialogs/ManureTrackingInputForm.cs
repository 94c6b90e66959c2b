using System.Windows.Forms;
using SnapPlus.Models;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Input of the manure tracking reports: start, end and storage year; or one report year.
    /// </summary>
    public class ManureTrackingInputForm : ReportInputDialog
    {
        private readonly bool oneYear;

        public ManureTrackingInputForm(string reportTitle)
            : base(reportTitle, new[] { "Start Year:", "End Year:", "Storage Year:" }, true, true)
        {
            Finish();
        }

        /// <summary>One year only (yearLabel), given as SY, EY and PY alike.</summary>
        public ManureTrackingInputForm(string reportTitle, string yearLabel, bool oneYear)
            : base(reportTitle, oneYear ? new[] { null, yearLabel } : new[] { "Start Year:", yearLabel, "Storage Year:" }, true, true)
        {
            this.oneYear = oneYear;
            // The one report year starts at the current crop year, like the other report years.
            if (oneYear)
                EY.Value = SY.Value;
            Finish();
        }

        protected override bool Accept()
        {
            if (oneYear)
            {
                SY.Value = EY.Value;
                PY.Value = EY.Value;
            }
            return true;
        }
    }
}
