/*
 * Plain data holder of auto-properties with no logic: a field, year and sample identify each
 * record, followed by crop, yield-range values, nutrient numbers and a coordinate pair.
 */
using System;

namespace SnapPlus.ReportDAL
{
    public class PrecisionRecs
    {
        public string Field { get; set; }
        public Int32 Year { get; set; }
        public string SampleName { get; set; }
        /// <summary>
        /// Stored as text, so no date parsing or format check happens here.
        /// </summary>
        public string TestDate { get; set; }
        public string Crop { get; set; }
        public string YieldRange { get; set; }
        public double YG { get; set; }
        public double YGLow { get; set; }
        public double YGHigh { get; set; }
        public double pkCropDemand { get; set; }
        public double P2O5 { get; set; }
        public double K2O { get; set; }
        public double NI65 { get; set; }
        public double NI85 { get; set; }
        /// <summary>
        /// Unset coordinates stay 0, which is indistinguishable from a real zero value.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
