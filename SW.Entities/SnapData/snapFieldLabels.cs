/*
 * Flat record of one field's values for one crop year, keyed by farm ID, field ID and a Guid.
 * Nearly every measure is held as a string, including the acreages and the soil test values, so
 * any numeric use needs parsing. setUniqueID only returns the joined ID; it does not write
 * snapidunique.
 */
using System;

namespace SW.Entities.SnapData
{
    public class snapFieldLabels
    {
        public string SnapMapFarmID { get; set; }
        public string SnapMapFieldID { get; set; }
        public Guid fieldID { get; set; }
        public int cropYear { get; set; }
        public string Name { get; set; }
        public string AcresFSA { get; set; }
        public string AcresTotal { get; set; }
        public string AcresSpreadable { get; set; }
        public string AcresFertilizer { get; set; }
        public string AcresFall { get; set; }
        public string AcresWinter { get; set; }
        public string AcresSpring { get; set; }
        public string AcresSummer { get; set; }
        public string AcresPerennialAlfalfa { get; set; }
        public string AcresAnnualCrops { get; set; }
        public string Acres { get; set; }
        public string Crop { get; set; }
        public string FsaTract { get; set; }
        public string FsaField { get; set; }
        public string RotCode { get; set; }
        public string SlopeToWater { get; set; }
        public string SlopeLengthToWater { get; set; }
        public string SoilSymbol { get; set; }
        public string SoilSeries { get; set; }
        public string SoilSymbolAg { get; set; }
        public string SoilSeriesAg { get; set; }
        public string SoilHydroCode { get; set; }
        public string SoilTexture { get; set; }
        public string SoilTestpH { get; set; }
        public string SoilTestP { get; set; }
        public string SoilTestK { get; set; }
        public string Tillage { get; set; }
        public string TillageCode { get; set; }
        public string YieldGoal { get; set; }
        /// <summary>
        /// Starts as the empty string, not null, until something assigns it.
        /// </summary>
        public string snapidunique { get; set; } = "";
        public string setUniqueID()
        {
            // Plain concatenation with no separator, so farm "12" with field "3" and farm "1" with
            // field "23" both give "123". A null part counts as empty.
            return SnapMapFarmID + SnapMapFieldID;
        }
    }
}
