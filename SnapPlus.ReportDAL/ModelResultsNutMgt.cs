/*
 * Per-crop-year totals in pounds over a set of fields: nutrients recommended, produced in manure,
 * credited from planned manure and fertilizer, and P2O5 and K2O crop removal. Util adds each
 * field's per-acre value times that field's acres.
 */
using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// Nutrients of a year summed over fields: recommended, produced and applied.
    /// </summary>
    public class ModelResultsNutMgt
    {
        public int cropYear { get; set; }
        /// <summary>
        /// Sum of the acres of the fields that had a stored nutrient balance result in the year;
        /// fields without one add nothing.
        /// </summary>
        public double acres { get; set; }
        public double recN { get; set; }
        public double recP2O5 { get; set; }
        public double recK2O { get; set; }
        public double producedN { get; set; }
        public double producedP2O5 { get; set; }
        public double producedK2O { get; set; }
        public double manureN { get; set; }
        public double manureP2O5 { get; set; }
        public double manureK2O { get; set; }
        public double fertN { get; set; }
        public double fertP2O5 { get; set; }
        public double fertK2O { get; set; }
        public double removalP2O5 { get; set; }
        public double removalK2O { get; set; }
    }
}
