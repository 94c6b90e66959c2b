namespace SnapPlus.Utility
{
    public static partial class Constants
    {
        /// <summary>
        /// Keys of the 590 warning mask the compliance model sets for manure on a pastured dry lot:
        /// the Const WARNING_MASK_* bits whose texts Lists.WarningMessages holds.
        /// </summary>
        public enum WarningMissingProblem190
        {
            PASTURE_ALLOWED_FOR_W_USE = Const.WARNING_MASK_SWQMA_NON_WINTER_GRAZING,
            PASTURE_WINTER_APP_ALREADY_MADE_CONSIDER_WINTER_ALLOWED = Const.WARNING_MASK_SWQMA_WINTER_GRAZING,
            PASTURE_IS_GROWING_A_CROP_ON_THIS_FIELD_FOR_MORE_EFFICIENT_NUTRIENT_STORAGE = Const.WARNING_MASK_DRY_LOT_GRAZING_EXCEPTION,
        }
    }
}
