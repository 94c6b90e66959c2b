using SnapPlus.BasicDAL;

namespace SnapPlus.ReportDAL
{

    /// <summary>
    /// This class is used to report the total manure N exported per field per year.
    /// </summary>
    /// <remarks>
    /// 7/27/11 - Created for data layer to report total manure N exported per field per year for PI report.
    /// </remarks>
    public class CalculateExcessNAppsInfo : Fields
    {
        /// <summary>
        /// Gets or sets the subfarm.
        /// </summary>
        public string subfarm { get; set; }


        /// <summary>
        /// Gets or sets the crop year.
        /// </summary>
        public string cropYear { get; set; }

       
    }
}
