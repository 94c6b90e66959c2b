/*
 * Reports what a nutrient plan applied to one crop year: the manure, fertilizer and lime
 * applications it added or deleted, plus an ExcessN flag and invalidMask.
 */
using System;
using System.Collections.Generic;
using SnapPlus.DejaDAL;

namespace SnapPlusV2.Events
{
    public class NutrientPlannerAppliedEventArgs : EventArgs
    {
        /// <summary>
        /// Each kind of application keeps its added items and its deleted items in separate lists.
        /// </summary>
        public List<NutrientApps> ManureAppsAdded;
        public List<NutrientApps> ManureAppsDeleted;
        public List<FertilizerApps> FertilizerAppsAdded;
        public List<FertilizerApps> FertilizerAppsDeleted;
        public List<LimeApps> LimeAppsAdded;
        public List<LimeApps> LimeAppsDeleted;
        public bool ExcessN;
        public CropYears CropYear;
        public int invalidMask;

        /// <summary>
        /// Creates every list empty, so receivers can iterate over them without null checks, and
        /// sets ExcessN to false and invalidMask to 0.
        /// </summary>
        public NutrientPlannerAppliedEventArgs()
        {
            this.ManureAppsAdded = new List<NutrientApps>();
            this.ManureAppsDeleted = new List<NutrientApps>();
            this.FertilizerAppsAdded = new List<FertilizerApps>();
            this.FertilizerAppsDeleted = new List<FertilizerApps>();
            this.LimeAppsAdded = new List<LimeApps>();
            this.LimeAppsDeleted = new List<LimeApps>();
            this.ExcessN = false;

            invalidMask = 0;
        }
    }
}
