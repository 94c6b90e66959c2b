/*
 * Plain data holder for one report row of a field crop year's stored soil loss. It holds the
 * field's identity and acres, the soil symbol and slope, and the crop and tillage with their
 * abbreviations. It also holds the year's soil loss beside the field's T value, the rotation soil
 * loss and the spring surface residue cover.
 */
using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// The stored soil loss of a field crop year.
    /// </summary>
    public class AnnualSoilLoss
    {
        public Guid fieldID { get; set; }
        public string subfarm { get; set; }
        public string fieldName { get; set; }
        public double acres { get; set; }
        public string soilSymbol { get; set; }
        public double slope { get; set; }
        public int cropYear { get; set; }
        public string cropName { get; set; }
        public string cropAbbrev { get; set; }
        public string tillage { get; set; }
        public string tillageAbbrev { get; set; }
        public double soilLoss { get; set; }
        public double fieldT { get; set; }
        public double rotationSoilLoss { get; set; }
        public double springSurfaceResidueCover { get; set; }
    }
}
