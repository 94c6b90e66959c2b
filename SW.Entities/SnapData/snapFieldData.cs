using System;

namespace SW.Entities.SnapData
{
    /// <summary>
    /// Holds per-field site attributes for a farm: restriction text and soil symbols, boolean
    /// proximity and condition flags, integer practice codes, and numeric soil, erosion, PI,
    /// sediment and nutrient-balance values. Unlike snapAppData and snapBoolData, it has no crop
    /// year, so it describes the field itself. Unset values use sentinels instead of defaults,
    /// which lets a consumer tell "not supplied" from a real false or zero.
    /// </summary>
    public class snapFieldData
    {
        public string SnapMapFarmID { get; set; }
        public string SnapMapFieldID { get; set; }
        public Guid fieldID { get; set; }
        public bool IsActive { get; set; }
        public string CafoNRestrictionSoilSymbol { get; set; }
        public string CafoNRestriction { get; set; }
        public string NRestriction { get; set; }
        public string NRestrictionSoilSymbol { get; set; }
        /// <summary>
        /// Returns the farm id followed directly by the field id, for example "100" and "25" give
        /// "10025". The value is not assigned to snapidunique.
        /// </summary>
        public string setUniqueID()
        {
            return SnapMapFarmID + SnapMapFieldID;
        }
        /// <summary>
        /// Every boolean condition flag starts false, so an absent flag reads as the condition not
        /// being present.
        /// </summary>
        public bool CafoSWQMA { get; set; } = false;
        public bool CafoWSoils { get; set; } = false;
        public bool CafoDrainsTo303dWaters { get; set; } = false;
        public bool ConcentratedFlow { get; set; } = false;

        public bool FracBedrock { get; set; } = false;
        public bool LocalProhibition { get; set; } = false;
        public bool NonMetallicMine { get; set; } = false;
        public bool OtherConduit { get; set; } = false;
        public bool RestrictionProblems { get; set; } = false;
        public bool Sinkhole { get; set; } = false;
        public bool SWQMA { get; set; } = false;
        public bool TileInlet { get; set; } = false;
        public bool Well50 { get; set; } = false;
        public bool Well200 { get; set; } = false;
        public bool WinterSlope { get; set; } = false;
        /// <summary>
        /// FilterStrip, Contour and Tiled start at Int32.MinValue to mark them as unset, because 0
        /// may be a meaningful code.
        /// </summary>
        public int FilterStrip { get; set; } = Int32.MinValue;
        public int Contour { get; set; } = Int32.MinValue;
        public int Tiled { get; set; } = Int32.MinValue;
        /// <summary>
        /// All double measurements start at Double.NegativeInfinity; any arithmetic on an unset
        /// value gives -Infinity or NaN, so check for the sentinel first.
        /// </summary>
        public double Acres { get; set; } = Double.NegativeInfinity;
        public double SoilT { get; set; } = Double.NegativeInfinity;
        public double SoilK { get; set; } = Double.NegativeInfinity;
        public double ConsSoilLoss { get; set; } = Double.NegativeInfinity;
        public double AvgPI { get; set; } = Double.NegativeInfinity;
        public double AvgParticulatePI { get; set; } = Double.NegativeInfinity;
        public double AvgSolublePI { get; set; } = Double.NegativeInfinity;
        public double SedDeliveryTotal { get; set; } = Double.NegativeInfinity;
        public double SCI { get; set; } = Double.NegativeInfinity;
        public double BalP2O5 { get; set; } = Double.NegativeInfinity;
        public double BalK2O { get; set; } = Double.NegativeInfinity;
        public string snapidunique { get; set; } = "";
    }
}
