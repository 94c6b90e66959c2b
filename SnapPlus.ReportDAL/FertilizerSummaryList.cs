/*
 * One row of the per-source fertilizer summary: the source's N, P2O5 and K2O analysis, with the
 * acres and total amount applied in a crop year.
 */
using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// Fertilizer used per source in a year.
    /// </summary>
    public class FertilizerSummaryList
    {
        public int cropYear { get; set; }
        public string fertilizerName { get; set; }
        public double N { get; set; }
        public double P2O5 { get; set; }
        public double K2O { get; set; }
        public string units { get; set; }
        public double acres { get; set; }
        public double totalAmount { get; set; }
    }
}
