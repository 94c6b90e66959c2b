using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// Lime recommendation from the latest soil test of a field and the lime applied since.
    /// </summary>
    public class LimeRecSoilTests
    {
        public Guid fieldID { get; set; }
        public string subfarm { get; set; }
        public string fieldName { get; set; }
        public double acres { get; set; }
        public int cropYear { get; set; }
        public string soilTestDate { get; set; }
        public double avgpH { get; set; }
        public double targetpH { get; set; }
        public double limeRec { get; set; }
        public int lastLimeYear { get; set; }
        public double limeApplied { get; set; }
    }
}
