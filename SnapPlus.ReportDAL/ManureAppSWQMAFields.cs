using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// A manure application on a field in a surface water quality management area.
    /// </summary>
    public class ManureAppSWQMAFields
    {
        public Guid fieldID { get; set; }
        public string subfarm { get; set; }
        public string fieldName { get; set; }
        public double acres { get; set; }
        public int cropYear { get; set; }
        public string sourceName { get; set; }
        public string season { get; set; }
        public double rate { get; set; }
        public string rateUnits { get; set; }
        public double appliedAcres { get; set; }
    }
}
