/*
 * Plain data holder for one daily log entry of a crop year. It holds the application date as text,
 * the field with its acres and subfarm, and the source's name, class and type. It also holds the
 * season, rate, acres applied, number of loads and spreader volume, plus text for soil conditions,
 * weather, driver, application and notes.
 */
using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// One daily log entry.
    /// </summary>
    public class DNRCafoDailyLog
    {
        public int cropYear { get; set; }
        public string appDate { get; set; }
        public string fieldName { get; set; }
        public double fieldAcres { get; set; }
        public string subfarm { get; set; }
        public string sourceName { get; set; }
        public string sourceClass { get; set; }
        public string sourceType { get; set; }
        public string season { get; set; }
        public double rate { get; set; }
        public double acresApplied { get; set; }
        public double numberOfLoads { get; set; }
        public double spreaderVolume { get; set; }
        public string soilConditions { get; set; }
        public string weather { get; set; }
        public string driverName { get; set; }
        public string application { get; set; }
        public string notes { get; set; }
    }
}
