/*
 * Plain data holder for one application row of the CAFO annual spreading report. It holds the
 * farm, subfarm and field with its acres, the crop year and crop, and the source's class, name and
 * type. It also holds the season, the rate with its units, the applied acres, the N, P2O5 and K2O
 * amounts, and whether the application is recorded as actual.
 */
using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// One application of a field crop year for the CAFO annual spreading report.
    /// </summary>
    public class CafoAnnualSpreading
    {
        public Guid fieldID { get; set; }
        public string farmName { get; set; }
        public string subfarm { get; set; }
        public string fieldName { get; set; }
        public double acres { get; set; }
        public int cropYear { get; set; }
        public string cropName { get; set; }
        public string cropAbbrev { get; set; }
        public string sourceClass { get; set; }
        public string sourceName { get; set; }
        public string sourceType { get; set; }
        public string season { get; set; }
        public double rate { get; set; }
        public string rateUnits { get; set; }
        public double appliedAcres { get; set; }
        public double N { get; set; }
        public double P2O5 { get; set; }
        public double K2O { get; set; }
        public bool isActual { get; set; }
    }
}
