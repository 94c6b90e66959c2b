/*
 * One row per field for the field lists: location, soil and slope data from the field record, and
 * conservation practices, rotation, tillage, tolerable soil loss, rotation soil loss and average P
 * index from the field's plan. When a field has no plan, Util writes zero or a blank string for
 * each plan value.
 */
using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// One row per field for the field data, soil conservation and active field lists.
    /// </summary>
    public class ReportData
    {
        public Guid fieldID { get; set; }
        public string farmName { get; set; }
        public string subfarm { get; set; }
        public string fieldName { get; set; }
        public string alphaNumericName { get; set; }
        public double acres { get; set; }
        public string county { get; set; }
        public string soilSymbol { get; set; }
        public string soilSeries { get; set; }
        public double slope { get; set; }
        public double slopeLength { get; set; }
        public string slopeToWater { get; set; }
        public string slopeLengthToWater { get; set; }
        /// <summary>
        /// contour, filterStrip and tiled hold the field plan's integer values as they are stored,
        /// 0 when the field has no plan.
        /// </summary>
        public int contour { get; set; }
        public int filterStrip { get; set; }
        public int tiled { get; set; }
        public string rotation { get; set; }
        public string tillage { get; set; }
        public double soilT { get; set; }
        public double consSoilLoss { get; set; }
        public double avgPI { get; set; }
        public string restrictions { get; set; }
        public string notes { get; set; }
    }
}
