/*
 * Plain data holder for one spreading application row of the data dump. It holds the farm, subfarm
 * and field, the crop year, the source's class and name, the season, the rate with its units, the
 * applied acres and the IsActual flag.
 */
using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// One manure, fertilizer or lime application, for the data dump.
    /// </summary>
    public class DataDumpAllSpreadingApplications
    {
        public string farmName { get; set; }
        public string subfarm { get; set; }
        public string fieldName { get; set; }
        public int cropYear { get; set; }
        public string sourceClass { get; set; }
        public string sourceName { get; set; }
        public string season { get; set; }
        public double Rate { get; set; }
        public string RateUnits { get; set; }
        public double AppliedAcres { get; set; }
        public bool IsActual { get; set; }
    }
}
