using System;
using SnapPlus.DejaDAL;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Input data for DialogNutrientPlanner: the field and crop year the planner opens on, with
    /// the records the crop year panel already holds for them.
    /// </summary>
    public class NutrientPlannerInputs
    {
        public MainForm mainForm { get; set; }
        public Guid FarmID { get; set; }
        public int CropYear { get; set; }
        public Fields Field { get; set; }
        public FieldPlans Plans { get; set; }
        public FieldRestrictions Restrictions { get; set; }
        public ModelResultsNM ResultsNM { get; set; }
        public CropYears Cropping { get; set; }
    }
}
