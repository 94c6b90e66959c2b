using SnapPlus.Utility;

namespace SnapPlusV2.CropRotations
{
    using SEASON = SnapPlus.Utility.Enums.Seasons;

    /// <summary>
    /// The codes the rotation editor compares its applications with, named after the Lists tables
    /// and Const values they stand for. Seasons (SEASON, GSEAS) and source classes (CT) are the
    /// utility enums.
    /// </summary>
    public partial class RotationEditorDlg
    {
        /// <summary>Spread methods (Lists.SpreadMethodManure/Fertilizer/Grazing).</summary>
        private enum SM { Unincorporated = 0, Incorporated = 1, Injected = 2, Grazing = 3 }

        /// <summary>Default spread method of a new manure or grazing application (Lists.SpreadMethodManure).</summary>
        private enum MS { Manure = 0 }

        /// <summary>Applied acres codes of an application (Lists.SelectedAcresOptions, Const.SELECTED_ACRES_*).</summary>
        private enum ACRES { None = -1, All = 0, Limit = 1, Restricted = 2, Protected = 10, Fertilizer = 20 }

        /// <summary>Biosolid rate units (Lists.BioSolidAppRateUnits).</summary>
        private enum TRU { Tons = 0, Gallons = 2 }
    }
}
