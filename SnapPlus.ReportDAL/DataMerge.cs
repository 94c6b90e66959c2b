/*
 * Plain data holder for one field crop year row of the data dump. It holds the farm, subfarm and
 * field with its acres, and the crop, tillage and yield goal as text. It also holds soil test P, K
 * and pH, the stored soil loss and total PI, and the N, P2O5 and K2O recommendations.
 */
using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// One field crop year with its inputs and stored results, for the data dump.
    /// </summary>
    public class DataMerge
    {
        public string farmName { get; set; }
        public string subfarm { get; set; }
        public string fieldName { get; set; }
        public double acres { get; set; }
        public int cropYear { get; set; }
        public string cropName { get; set; }
        public string tillage { get; set; }
        public string yieldGoal { get; set; }
        public double soilTestP { get; set; }
        public double soilTestK { get; set; }
        public double soilTestpH { get; set; }
        public double soilLoss { get; set; }
        public double totalPI { get; set; }
        public double recN { get; set; }
        public double recP2O5 { get; set; }
        public double recK2O { get; set; }
    }
}
