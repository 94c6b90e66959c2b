/*
 * Report row for manure spreading guidance per field and crop year. getGuidance in Util fills it,
 * and getGuidanceText reads inherited season flags to choose which text is shown.
 */
using System;
using System.Data.SqlClient;


namespace SnapPlus.ReportDAL
{
    public class Guidance : SnapPlus.BasicDAL.Fields
    {
        public string Farm { get; set; }
        public string Field { get; set; }
        public Guid FieldID { get; set; }
        public int CropYear { get; set; }
        public string GuidanceSpring { get; set; }
        public string GuidanceSummer { get; set; }
        public string GuidanceFall { get; set; }
        public string GuidanceWinter { get; set; }
        public string GuidanceAll { get; set; }
    }
}
