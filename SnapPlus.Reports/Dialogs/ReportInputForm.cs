using System.Linq;
using System.Windows.Forms;
using SnapPlus.Models;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Input of the one-year reports: year, collection, preparer; the EZ spreading report also picks its layout.
    /// </summary>
    public class ReportInputForm : ReportInputDialog
    {
        public RadioButton byCrops = new RadioButton { Text = "By crops", AutoSize = true, Checked = true };
        public RadioButton byRate = new RadioButton { Text = "By rate", AutoSize = true };

        public ReportInputForm(string reportTitle)
            : base(reportTitle, new[] { "Crop Year:" }, true, true)
        {
            if (reportTitle.StartsWith("EZ"))
            {
                AddInput(byCrops);
                AddInput(byRate);
            }
            Finish();
        }

        /// <summary>Whether the farm has a crop year after 2017 (the guidance report needs one).</summary>
        public bool anyYearAfter2018ForGuidance
        {
            get { return m_rangeList.Any(r => r.maxYear >= 2018); }
        }
    }
}
