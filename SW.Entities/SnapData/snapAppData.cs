/*
 * Holds one manure or nutrient application record for a field and crop year. It links farm, field
 * and source identifiers with season, rate, acreage, incorporation and nitrogen figures.
 * setUniqueID builds the farm-plus-field key; it does not store that key in snapidunique.
 */
using System;

namespace SW.Entities.SnapData
{
    public class snapAppData
    {
        public string SnapMapFarmID { get; set; }
        public string SnapMapFieldID { get; set; }
        public Guid fieldID { get; set; }
        public string fieldName { get; set; }
        public bool IsActive { get; set; }
        public int cropYear { get; set; }
        /// <summary>
        /// Joins the two ids with no separator: farm "A1" and field "B2" give "A1B2". A null part
        /// adds nothing, so a null field id returns just the farm id.
        /// </summary>
        public string setUniqueID()
        {
            return SnapMapFarmID + SnapMapFieldID;
        }
        public int ApplicationClass { get; set; }
        public bool IsFrozenGround { get; set; } = false;
        public bool IsActual { get; set; }
        public Guid sourceID { get; set; }
        public string sourceName { get; set; }
        public int SeasonCode { get; set; }
        public string Season { get; set; }
        public bool IsSolid { get; set; }
        /// <summary>
        /// Numeric amounts start at Double.NegativeInfinity rather than 0, so an unset value stays
        /// distinct from a real zero.
        /// </summary>
        public double Rate { get; set; } = Double.NegativeInfinity;
        public double TotalApplied { get; set; } = Double.NegativeInfinity;
        public double AppliedRate { get; set; } = Double.NegativeInfinity;
        public double AppliedAcres { get; set; } = Double.NegativeInfinity;
        public int Incorp { get; set; }
        public string RateUnits { get; set; }
        public string Notes { get; set; }
        public double NI { get; set; } = Double.NegativeInfinity;
        public double TotalAt65NI { get; set; } = Double.NegativeInfinity;
        public string snapidunique { get; set; } = "";
    }
}
