using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// One crop year of a field, for the narrative, crops and crop chart reports.
    /// </summary>
    public class CropYearsField
    {
        public Guid fieldID { get; set; }
        public string farmName { get; set; }
        public string subfarm { get; set; }
        public string fieldName { get; set; }
        public double acres { get; set; }
        public int cropYear { get; set; }
        public string cropName { get; set; }
        public string cropAbbrev { get; set; }
        public string cropCategory { get; set; }
        public string tillage { get; set; }
        public string tillageAbbrev { get; set; }
        public string yieldGoal { get; set; }
        public double yield { get; set; }
        public bool irrigated { get; set; }
        public string notes { get; set; }
    }
}
