using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// A manure source of a year with the amount the planned applications use.
    /// </summary>
    public class ManureSourcesApps
    {
        public int cropYear { get; set; }
        public string sourceName { get; set; }
        public string sourceType { get; set; }
        public string units { get; set; }
        public double totalAmount { get; set; }
        public double amountApplied { get; set; }
        public double amountRemaining { get; set; }
        public double acresApplied { get; set; }
        public double N { get; set; }
        public double P2O5 { get; set; }
        public double K2O { get; set; }
    }
}
