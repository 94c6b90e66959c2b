namespace SnapPlus.Utility
{
    /// <summary>
    /// Field plan codes.
    /// </summary>
    public static class PlansLib
    {
        public static class FieldPlannedLib
        {
            /// <summary>
            /// Keys a field plan's InvalidModel mask takes when its applications change: each is
            /// the model key (Const.Model*Mask) that must be run again.
            /// </summary>
            public enum InvalidAction
            {
                PrePlantApps = Const.ModelNutBalMask,
                PostHarvestApps = Const.ModelComplianceMask,
                AnyInvalidType = Const.ModelPIMask
            }
        }
    }

    public static class AbstractUtility
    {
        /// <summary>
        /// Soil name given to the rows of a generated crop rotation, which have no real soil.
        /// </summary>
        public const string SnapCropRotationString = "SnapPlus Crop Rotation";
    }
}

namespace SnapPlus.Models
{
    /// <summary>
    /// Model masks of a field plan's InvalidModel (Const.Model*Mask).
    /// </summary>
    public static class SnapPlusModelMask
    {
        public const int SNAP_EROSION_MODEL_MASK = SnapPlus.Utility.Const.ModelErosionMask;
        public const int SNAP_PI_MODEL_MASK = SnapPlus.Utility.Const.ModelPIMask;
        public const int SNAP_NB_MODEL_MASK = SnapPlus.Utility.Const.ModelNutBalMask;
        public const int SNAP_LIME_MODEL_MASK = SnapPlus.Utility.Const.ModelLimeRecMask;
        public const int SNAP_COMPLIANCE_MODEL_MASK = SnapPlus.Utility.Const.ModelComplianceMask;
        public const int SNAP_ALL_MODEL_MASK = SnapPlus.Utility.Const.ModelAllMask;
        /// <summary>The nutrient management models: nutrient balance, lime and compliance.</summary>
        public const int NM_ALL_MODEL_MASK = SnapPlus.Utility.Const.ModelNonErosionMask;
    }
}

namespace SnapPlus
{
    /// <summary>
    /// Column names of the daily log grid.
    /// </summary>
    public static class ReadOnlyVariables
    {
        public const string Data_Date = "ColumnApplicationDate";
    }
}
