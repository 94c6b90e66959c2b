/*
 * Plain data holder for one fertilizer application row of the spreading plan. It holds the field's
 * identity, farm, subfarm and acres, the crop year and crop, the fertilizer name, season, rate
 * with its units and applied acres. It also holds the N, P2O5 and K2O amounts and an npk text
 * value.
 */
using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// One fertilizer application of a field crop year for the spreading plan.
    /// </summary>
    public class FertilizerAppsList
    {
        public Guid fieldID { get; set; }
        public string farmName { get; set; }
        public string subfarm { get; set; }
        public string fieldName { get; set; }
        public double acres { get; set; }
        public int cropYear { get; set; }
        public string cropName { get; set; }
        public string fertilizerName { get; set; }
        public string season { get; set; }
        public double rate { get; set; }
        public string rateUnits { get; set; }
        public double appAcres { get; set; }
        public double N { get; set; }
        public double P2O5 { get; set; }
        public double K2O { get; set; }
        public string npk { get; set; }
    }
}
