/*
 * Collects the choices for changing crops over a year range. It holds filters on the current crop
 * and the two prior crops, and replacement values for crop name, yield goal, tillage, irrigation,
 * soil test, season notes, stand density and stand height. It also holds a legume flag, the
 * matching crop years, and lists of current and prior crop names.
 */
using SnapPlus.DejaDAL;
using static SnapPlus.Utility.Lists;
using System.Collections.Generic;

namespace SnapPlusV2.CropRotations
{
    public class TOutputsChangeCropStep3
    {
        public string CurrentCrop { get; set; }
        public string Prior1Crop { get; set; }
        public string Prior2Crop { get; set; }

        public string CropName { get; set; }
        public string YieldGoal { get; set; }
        public string Tillage { get; set; }
        public string Irrigation { get; set; }
        public string SoilTest { get; set; }
        public string SeasonNotes { get; set; }
        public string NewNotes { get; set; }
        public string StandDensity { get; set; }
        public string StandHeight { get; set; }

        public bool IsLegume { get; set; }
        public int StartYear { get; set; }
        public int EndYear { get; set; }

        public List<CropYears> CropYearMatches { get; set; }
        public List<string> CurrentCrops { get; set; }
        public List<string> Prior1Crops { get; set; }
        public List<string> Prior2Crops { get; set; }

        public TOutputsChangeCropStep3()
        {
            // The prior crop filters default to "Any crop", while the current crop starts empty.
            CurrentCrop = "";
            Prior1Crop = "Any crop";
            Prior2Crop = "Any crop";

            // Each editable value except NewNotes starts as the text "No change". NewNotes starts
            // empty, so it is the only field here with no "No change" marker.
            CropName = "No change";
            YieldGoal = "No change";
            Tillage = "No change";
            Irrigation = "No change";
            SoilTest = "No change";
            SeasonNotes = "No change";
            NewNotes = "";
            StandDensity = "No change";
            StandHeight = "No change";

            IsLegume = false;
            StartYear = 0;
            EndYear = 0;

            // All four lists start empty rather than null.
            CropYearMatches = new List<CropYears>();
            CurrentCrops = new List<string>();
            Prior1Crops = new List<string>();
            Prior2Crops = new List<string>();
        }
    }
}
