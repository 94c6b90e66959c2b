using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// Acres with manure applications and acres planned in a year.
    /// </summary>
    public class GetAcresPerYear
    {
        public int CropYear { get; set; }
        public double Acres { get; set; }
        public double PlndAcres { get; set; }
    }
}
