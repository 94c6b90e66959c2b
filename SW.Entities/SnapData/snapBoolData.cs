using System;

namespace SW.Entities.SnapData
{
    /// <summary>
    /// Holds yes/no compliance and condition flags for one field and crop year, keyed by farm and
    /// field ids. Most flags start false.
    /// </summary>
    public class snapBoolData
    {
        public string SnapMapFarmID { get; set; }
        public string SnapMapFieldID { get; set; }
        public Guid fieldID { get; set; }
        public bool IsActive { get; set; }
        public int cropYear { get; set; }
        /// <summary>
        /// Concatenates SnapMapFarmID and SnapMapFieldID directly, so "F1" and "7" give "F17". The
        /// result is returned only and is not written to snapidunique.
        /// </summary>
        public string setUniqueID()
        {
            return SnapMapFarmID + SnapMapFieldID;
        }
        public bool IsIrrigated { get; set; } = false;
        public bool AppliedSWQMA { get; set; } = false;
        public bool CheckWSoilManureApp { get; set; } = false;
        public bool UnderAppliedN { get; set; } = false;
        public bool UnderAppliedP2O5 { get; set; } = false;
        public bool UnderAppliedK2O { get; set; } = false;
        public bool WinterAppliedSWQMA { get; set; } = false;
        public bool WinterLiquidManure7000 { get; set; } = false;
        public bool WinterSlopeOver9or12 { get; set; } = false;
        public bool HasRestrictionProblems { get; set; } = false;
        public bool HasRestrictionAppProblems { get; set; } = false;
        public bool IsManureAppliedWithRRestriction { get; set; } = false;
        public bool IsManureAppliedWithWRestriction { get; set; } = false;
        public bool IsSoilTstGT200ppm { get; set; } = false;
        public bool NoRunoffManagementSWQMA { get; set; } = false;
        public bool PIAnnual12 { get; set; } = false;
        public bool RotationalSoilLoss { get; set; } = false;
        public bool RotationalPI { get; set; } = false;
        /// <summary>
        /// These two flags start true, unlike every other flag here, so a record counts as having
        /// too few or too old soil tests until code sets them false.
        /// </summary>
        public bool SoilTestSampleDensityTooFew { get; set; } = true;
        public bool SoilTestDataTooOld { get; set; } = true;
        public string snapidunique { get; set; } = "";

    }
}
