using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// Annual manure produced by an animal group in a year.
    /// </summary>
    public class FMAnnualManureProd
    {
        public int cropYear { get; set; }
        public string barnName { get; set; }
        public string animalGroup { get; set; }
        public string animalType { get; set; }
        public int numberOfHead { get; set; }
        public int numberOfDays { get; set; }
        public double annualTons { get; set; }
        public double annualGallons { get; set; }
    }
}
