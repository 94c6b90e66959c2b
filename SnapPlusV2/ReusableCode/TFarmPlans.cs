/*
 * Wraps a FarmPlans record as one hauling-log row with a display year label. The hauling
 * properties read and write straight through to Plan. Their setters ignore negative values, so
 * assigning one keeps the old value.
 */
using System;
namespace ReusableCode
{

    public class TFarmPlans
    {
        public SnapPlus.DejaDAL.FarmPlans Plan { get; set; }
        public string YearLabel { get; set; }
        public int CropYear { get { return Plan.CropYear; } set { Plan.CropYear = value; } }
        public int HaulGallonsApplied { get { return Plan.HaulGallonsApplied; } set { if (value >= 0) Plan.HaulGallonsApplied = value; } }
        public int HaulAverageYearlyAUs { get { return Plan.HaulAverageYearlyAUs; } set { if (value >= 0) Plan.HaulAverageYearlyAUs = value; } }
        public double HaulGalPerAUs { get { return Plan.HaulGalPerAUs; } set { if (value >= 0.0) Plan.HaulGalPerAUs = value; } }

        /// <summary>
        /// Plan must be created before CropYear is set, because that setter writes into Plan.
        /// </summary>
        public TFarmPlans()               //no paramater constructor
        { Plan = new SnapPlus.DejaDAL.FarmPlans();
            CropYear = DateTime.Now.Year;
            YearLabel = "na";
        }
    }
}
