/*
 * Collects the choices from the change-applications pages. These are filters on the current crop
 * and two prior crops, the season and year range to change, delete and edit flags, and the
 * application rows. It also keeps the matching crop years, a list of application IDs, and lists of
 * current, first-prior and second-prior crop names.
 */
using SnapPlus.DejaDAL;
using static SnapPlus.Utility.Lists;
using System;
using System.Collections.Generic;

namespace SnapPlusV2.CropRotations
{
    public class TOutputsChangeAppStep3
    {
        //Page 1
        public string CurrentCrop { get; set; }
        public string Prior1Crop { get; set; }
        public string Prior2Crop { get; set; }
        public string MeetsCriteria { get; set; }

        //Page 2
        public string ChangeAppToSeason { get; set; }
        public int StartYear { get; set; }
        public int EndYear { get; set; }
        public bool DeleteExisting { get; set; }
        public bool DeleteFertilizer { get; set; }
        public bool DeleteManure { get; set; }
        public bool EditExistingSpreadMethodAndRate { get; set; }
        public bool EditExistingSeasonOnly { get; set; }

        //Page 3
        public List<TApplicationsChangeStep3> Applications { get; set; }

        public List<CropYears> CropYearMatches { get; set; }
        public List<Guid> ApplicationIDs { get; set; }
        public List<string> CurrentCrops { get; set; }
        public List<string> Prior1Crops { get; set; }
        public List<string> Prior2Crops { get; set; }

        /// <summary>
        /// MeetsCriteria, ChangeAppToSeason, DeleteFertilizer and DeleteManure are not set here, so
        /// the strings start null and the flags start false.
        /// </summary>
        public TOutputsChangeAppStep3() 
        {
            CurrentCrop = "";
            // The prior crop filters default to "Any crop", while the current crop starts empty.
            Prior1Crop = "Any crop";
            Prior2Crop = "Any crop";
            DeleteExisting = false;
            StartYear = 0;
            EndYear = 0;
            EditExistingSpreadMethodAndRate = false;
            EditExistingSeasonOnly = false;
            // Every list is created empty here, so callers can add to any of them without a null
            // check.
            ApplicationIDs = new List<Guid>();

            Applications = new List<TApplicationsChangeStep3>();

            CropYearMatches = new List<CropYears>();
            CurrentCrops = new List<string>();
            Prior1Crops = new List<string>();
            Prior2Crops = new List<string>();
        }
    }
}
