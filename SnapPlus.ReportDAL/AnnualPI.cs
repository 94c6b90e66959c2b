/*
 * Plain data holder for one report row of a field crop year's stored phosphorus index. It holds
 * the field's identity and acres, the crop and tillage names, the total PI with its particulate,
 * soluble and manure frozen and non-frozen parts, and the rotation average PI.
 */
using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// The stored phosphorus index of a field crop year.
    /// </summary>
    public class AnnualPI
    {
        public Guid fieldID { get; set; }
        public string subfarm { get; set; }
        public string fieldName { get; set; }
        public double acres { get; set; }
        public int cropYear { get; set; }
        public string cropName { get; set; }
        public string tillage { get; set; }
        public double totalPI { get; set; }
        public double particulatePI { get; set; }
        public double solublePI { get; set; }
        public double manureFrozenPI { get; set; }
        public double manureNonFrozenPI { get; set; }
        public double rotationAvgPI { get; set; }
    }
}
