/*
 * Holds one nutrient source to add to a rotation year: its parent and source IDs, its name, class
 * and type, and the season, spread method and rate. It also carries a solid flag. The constructor
 * gives every field a value, so no string starts null.
 */
using System;
using static SnapPlus.Utility.Lists;

namespace SnapPlusV2.CropRotations
{
    public class TAddNutrientSource
    {
        public bool IsSolid { get; set; }
        public Guid ParentID { get; set; }
        public Guid SourceID { get; set; }
        public string SourceName { get; set; }
        public string SourceClass { get; set; }
        public string SourceType { get; set; }
        public string Season { get; set; }
        public string SpreadMethod { get; set; }
        public int RotYear { get; set; }
        public double Rate { get; set; }

        public TAddNutrientSource()
        {
            IsSolid = false;
            ParentID = Guid.Empty;
            SourceID = Guid.Empty;
            SourceName = "";
            SourceClass = "";
            SourceType = "";
            Season = "";
            SpreadMethod = "";
            // A new source is placed in rotation year 1 rather than 0.
            RotYear = 1;
            Rate = 0.0;
        }
    }
}
