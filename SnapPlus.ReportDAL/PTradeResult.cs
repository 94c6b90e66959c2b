/*
 * Plain data holder made only of auto-properties, with no validation or derived values. Each
 * instance carries farm and field identity, soil data, slope, management flags, crop year and
 * numeric results, all set by whatever code fills it.
 */
using System;

namespace SnapPlus.ReportDAL
{
    public class PTradeResult
    {
        public string Farm { get; set; }
        public string Field { get; set; }
        /// <summary>
        /// Left unset, this is Guid.Empty.
        /// </summary>
        public Guid FieldID { get; set; }
        public string County { get; set; }
        public string SoilSymbol { get; set; }
        public string SoilSeries { get; set; }
        public double Acres { get; set; }
        public double TotalAcres { get; set; }
        public double Slope { get; set; }
        public double SlopeLength { get; set; }
        /// <summary>
        /// Kept as text, unlike the numeric Slope and SlopeLength, so blank or non-numeric values
        /// pass through unconverted.
        /// </summary>
        public string BelowFieldSlope { get; set; }
        public string BelowFieldSlopeLength { get; set; }
        /// <summary>
        /// Integer rather than bool, unlike AnyStripCrop and Tiled, so it can hold more than two
        /// values; FilterStrip is the same.
        /// </summary>
        public Int32 Contour { get; set; }
        public bool AnyStripCrop { get; set; }
        public Int32 FilterStrip { get; set; }
        public bool Tiled { get; set; }
        public bool Irrigated { get; set; }
        public string Crop { get; set; }
        public string Tillage { get; set; }
        public Int32 Year { get; set; }
        public string SoilGroup { get; set; }
        public double SoilTestOM { get; set; }
        public double SoilTestP { get; set; }
        public double SoilLoss { get; set; }
        public double PTP { get; set; }
    }
}
