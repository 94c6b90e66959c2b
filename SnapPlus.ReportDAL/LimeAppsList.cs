using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// Lime used per source in a year.
    /// </summary>
    public class LimeAppsList
    {
        public int cropYear { get; set; }
        public string limeSourceName { get; set; }
        public double NI { get; set; }
        public double acres { get; set; }
        public double totalAmount { get; set; }
    }
}
