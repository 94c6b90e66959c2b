/*
 * Holds application-wide settings as public static fields that any code can read or overwrite; the
 * model-status flags start false, while the import, delete-confirmation and distributed-run flags
 * start true.
 */
using System.Windows.Forms;

namespace SnapPlus.Utility
{
    public static class SnapPlusSettings
    {
        /// <summary>
        /// These two strings have no initializer, so they are null until assigned and readers must
        /// allow for that.
        /// </summary>
        public static string SubFarmLabel;
        public static string SubFarmName;
        public static bool ErosionModelStatus = false;
        public static bool PIModelStatus = false;
        public static bool ComplianceModelStatus = false;
        public static bool NonErosionModelStatus = false;
        public static bool LiquidWasteStorageSourceNRCS = true;
        public static bool SoilLossOnlyMode;
        public static int DebugVerbosity = 1;
        public static bool DistributedModelRun = true;
        public static bool ConfirmDelete = true;    // promt before delete
        public static bool ImportNutrients = true;
        public static bool ImportFertilizers = true;
        public static bool ImportLime = true;
    }
}
