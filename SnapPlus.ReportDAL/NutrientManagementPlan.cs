/*
 * One nutrient management plan row per field and crop year. Util fills it from the stored nutrient
 * balance result: recommended N, P2O5 and K2O, the planned manure and fertilizer credits, and the
 * net recommendation after those credits. levelN is the excess N level of the stored compliance
 * result, or zero when the field year has none.
 */
using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// Recommended and planned nutrients of a field crop year.
    /// </summary>
    public class NutrientManagementPlan
    {
        public Guid fieldID { get; set; }
        public string subfarm { get; set; }
        public string fieldName { get; set; }
        public double Acres { get; set; }
        public int cropYear { get; set; }
        public string cropName { get; set; }
        public string tillage { get; set; }
        public double recN { get; set; }
        public double recP2O5 { get; set; }
        public double recK2O { get; set; }
        public double manureN { get; set; }
        public double manureP2O5 { get; set; }
        public double manureK2O { get; set; }
        public double fertN { get; set; }
        public double fertP2O5 { get; set; }
        public double fertK2O { get; set; }
        public double netRecN { get; set; }
        public double netRecP2O5 { get; set; }
        public double netRecK2O { get; set; }
        public int levelN { get; set; }
    }
}
