/*
 * Holds a farm plan's nine liquid waste volumes by category plus their sum; loadVolumeTable fills
 * it and FillInLiquidWasteStorgeCalc writes the categories.
 */
namespace SnapPlusV2.ReusableCode.Liquid_Waste
{
    public class volumeTable
    {
        /// <summary>
        /// This is the sum of the nine category fields.
        /// </summary>
        public int totalGallons { get; set; }
        public int LiqWasteManure { get; set; }
        public int LiqWasteWastewater { get; set; }
        public int LiqWasteLeachate { get; set; }
        public int LiqWasteStorageRunoff { get; set; }
        public int LiqWasteFeedlotRunoff { get; set; }
        public int LiqWastePrecip { get; set; }
        public int LiqWasteStackRunoff { get; set; }
        public int LiqWasteOffsite { get; set; }
        public int LiqWasteOther { get; set; }
    }
}
