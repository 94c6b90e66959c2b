using SnapPlus.BasicDAL;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// Range of years covered by the data.
    /// </summary>
    public class RangeofDataInYears : Fields
    {
        /// <summary>
        /// All three years start at 0 until set, so a 0 cannot be told apart from a missing year.
        /// </summary>
        public int minYear { get; set; }
        public int maxYear { get; set; }
        public int lastYear { get; set; }
    }
}
