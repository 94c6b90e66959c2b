using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// The animal units of one animal type in a year.
    /// </summary>
    public class AnimalUnitsList
    {
        public int cropYear { get; set; }
        public int animalCode { get; set; }
        public string animalType { get; set; }
        public int stateNumber { get; set; }
        public int stateUnits { get; set; }
        public int federalNumber { get; set; }
        public int federalUnits { get; set; }
    }
}
