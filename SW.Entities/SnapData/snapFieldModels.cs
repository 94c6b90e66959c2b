/*
 * Record of one field's soil test, lime and nutrient figures for one crop year, keyed like
 * snapFieldLabels by farm ID, field ID and a Guid. Every double starts at NegativeInfinity and
 * three ints start at Int32.MinValue, so an unset value differs from a genuine zero. cropYear and
 * ST_FirstYear have no initializer and start at zero. setUniqueID builds the same separator-free
 * farm-plus-field string as snapFieldLabels and does not store it.
 */
using System;

namespace SW.Entities.SnapData
{
    public class snapFieldModels
    {
        public string SnapMapFarmID { get; set; }
        public string SnapMapFieldID { get; set; }
        public Guid fieldID { get; set; }
        public string fieldName { get; set; }
        public bool IsActive { get; set; }
        public int cropYear { get; set; }
        /// <summary>
        /// No initializer, so this starts at 0, unlike the sentinel-valued numbers below.
        /// </summary>
        public int ST_FirstYear { get; set; }
        /// <summary>
        /// Any finite value is greater than NegativeInfinity, so unset values sort first and
        /// Math.Max(value, 5.2) returns 5.2 while value is still unset.
        /// </summary>
        public double ST_SampleDensity { get; set; } = System.Double.NegativeInfinity;
        public double ST_AvgpH { get; set; } = System.Double.NegativeInfinity;
        public double ST_AvgOM { get; set; } = System.Double.NegativeInfinity;
        public double ST_AvgP { get; set; } = System.Double.NegativeInfinity;
        public double ST_AvgK { get; set; } = System.Double.NegativeInfinity;
        public double ST_TargetpH { get; set; } = System.Double.NegativeInfinity;
        public double ST_AdjLimeRec { get; set; } = System.Double.NegativeInfinity;
        /// <summary>
        /// A string with no initializer, so it starts as null.
        /// </summary>
        public string Lime_status { get; set; }
        public double Lime_RecNI65 { get; set; } = System.Double.NegativeInfinity;
        public double Lime_AppNI65 { get; set; } = System.Double.NegativeInfinity;
        public double Lime_BalNI65 { get; set; } = System.Double.NegativeInfinity;
        public double NM_RecN { get; set; } = System.Double.NegativeInfinity;
        public double NM_RecP2O5 { get; set; } = System.Double.NegativeInfinity;
        public double NM_RecK2O { get; set; } = System.Double.NegativeInfinity;
        public double NM_RecCrop2N { get; set; } = System.Double.NegativeInfinity;
        public double NM_RecCrop2P2O5 { get; set; } = System.Double.NegativeInfinity;
        public double NM_RecCrop2K2O { get; set; } = System.Double.NegativeInfinity;
        public double NM_CarryoverP2O5 { get; set; } = System.Double.NegativeInfinity;
        public double NM_CarryoverK2O { get; set; } = System.Double.NegativeInfinity;
        public double NM_CropRemovalP2O5 { get; set; } = System.Double.NegativeInfinity;
        public double NM_CropRemovalK2O { get; set; } = System.Double.NegativeInfinity;
        public double NM_NetRecN { get; set; } = System.Double.NegativeInfinity;
        public double NM_NetRecP2O5 { get; set; } = System.Double.NegativeInfinity;
        public double NM_NetRecK2O { get; set; } = System.Double.NegativeInfinity;
        /// <summary>
        /// Int32.MinValue marks an unset value. Negating it in unchecked code gives Int32.MinValue
        /// again, and subtracting from it wraps around.
        /// </summary>
        public int nm_soilgrad { get; set; } = System.Int32.MinValue;
        public int NM_SoilInterpK { get; set; } = System.Int32.MinValue;
        public int NM_SoilInterpP { get; set; } = System.Int32.MinValue;
        public double NM_TotalNeedsP2O5 { get; set; } = System.Double.NegativeInfinity;
        public double NM_TotalNeedsK2O { get; set; } = System.Double.NegativeInfinity;
        public double Erosion_SpringSurfaceResidueCover { get; set; } = System.Double.NegativeInfinity;
        public string snapidunique { get; set; } = "";
        public string setUniqueID()
        {
            // Uses the same concatenation as snapFieldLabels.setUniqueID, so both record types
            // yield matching keys for the same farm and field.
            return SnapMapFarmID + SnapMapFieldID;
        }
    }
}
