using System.Collections.Generic;
using System.Linq;
using SnapPlus.DejaDAL;

namespace SnapPlusV2.ManureAllocator
{
    /// <summary>
    /// Allows the user to choose a fertilizer source and the amount to apply.
    /// End Product - A fertilizer source.
    /// </summary>
    public class TInputsSelectFertilizer
    {
        public FertilizerSources FertilizerSource { get; set; }
        public double TotalAvailable { get; set; }
        public double TotalApplied { get; set; }
        public double SpreadRateMin { get; set; }
        public double SpreadRateMax { get; set; }
        public double SpreadRateFall { get; set; }

        public TInputsSelectFertilizer()
        {
            FertilizerSource = new FertilizerSources();
            // Fertilizer starts with double.MaxValue available, unlike manure's 0, so a check of
            // applied against available passes until a real amount is set.
            TotalAvailable = double.MaxValue;
            TotalApplied = 0.0;
            SpreadRateMin = 0.0;
            SpreadRateMax = 0.0;
            SpreadRateFall = 0.0;
        }
    }

    /// <summary>
    /// Allows the user to choose a list of fertilizer sources and the amount to apply
    /// from each.
    /// End Product - A fertilizer source list.
    /// </summary>
    public class TInputsSelectFertilizerList
    {
        public List<TInputsSelectFertilizer> Sources { get; set; }

        public TInputsSelectFertilizerList()
        {
            // The list starts empty, never null, so callers can add to it or loop over it straight
            // away.
            Sources = new List<TInputsSelectFertilizer>();
        }
    }
}
