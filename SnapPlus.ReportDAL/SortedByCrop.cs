using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// Contains fertilizer products by nutrient sorted by crop name
    /// </summary>
    public class SortedByCrop
    {
        public String productUnit { get; set; }
        public String nutrientName { get; set; }
        /// <summary>
        /// Always read quantity together with productUnit. Rows with different units cannot be
        /// added together.
        /// </summary>
        public Double quantity { get; set; }
        public String groupedCropName { get; set; }
    }
}
