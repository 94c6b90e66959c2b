using System;

namespace SnapPlus.ReportDAL
{
   
    /// <summary>
    /// This class is used to report the annual crop notes for Report 3.
    /// </summary>
    /// <remarks>
    /// 7/27/11 - Created for data layer to report annual crop notes for Report 3.
    /// </remarks>
    public class AnnualCropNotes
    {
        /// <summary>
        /// Notes belong to one farm and one crop year; this pair identifies a row.
        /// </summary>
        public Guid farmID { get; set; }

        public int cropYear { get; set; }

        public string annualNotes { get; set; }

    }
}
