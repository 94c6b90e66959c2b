using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// Acres and yields of a crop in a year over the chosen fields.
    /// </summary>
    public class CropProductionTrends
    {
        public int cropYear { get; set; }
        public string cropName { get; set; }
        public int fieldCount { get; set; }
        public double acres { get; set; }
        public double avgYield { get; set; }
        public double totalProduction { get; set; }
    }
}
