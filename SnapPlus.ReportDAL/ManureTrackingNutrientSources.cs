/*
 * One row of manure tracking per source and crop year: amount produced, applied and remaining, the
 * acres it covered, whether the source is solid, and its N, P2O5 and K2O analysis.
 */
using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// Manure produced and applied per source and year.
    /// </summary>
    public class ManureTrackingNutrientSources
    {
        public int cropYear { get; set; }
        public string sourceName { get; set; }
        public string sourceType { get; set; }
        public string units { get; set; }
        public bool isSolid { get; set; }
        public double amountProduced { get; set; }
        public double amountApplied { get; set; }
        public double amountRemaining { get; set; }
        public double acresApplied { get; set; }
        public double N { get; set; }
        public double P2O5 { get; set; }
        public double K2O { get; set; }
    }
}
