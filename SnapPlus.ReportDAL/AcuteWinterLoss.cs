/*
 * Plain data holders with no logic: a per-field, per-crop-year row of winter spreading figures,
 * and a smaller class holding just two of its maximum values.
 */
namespace SnapPlus.ReportDAL
{
    public class AcuteWinterLoss
    {
        public string farm { get; set; }
        public bool isCAFO { get; set; }
        public string subfarm { get; set; }
        public int cropYear { get; set; }
        public string fieldName { get; set; }
        public string sourceName { get; set; }
        public double maxAllowableRate { get; set; }
        public double maxAcuteWinterPI { get; set; }
        public bool isDNRApprovedWinter { get; set; }
        public double winterSpreadableAcres { get; set; }
        public double totalManureVolume { get; set; }
    }

    /// <summary>
    /// Its properties share names with the matching AcuteWinterLoss properties, but nothing here
    /// copies values between them.
    /// </summary>
    public class MaxRates
    {
        public double maxAllowableRate { get; set; }
        public double maxAcuteWinterPI { get; set; }
    }
}
