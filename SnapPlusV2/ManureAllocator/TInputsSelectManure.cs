using System.Collections.Generic;
using System.Linq;
using SnapPlus.DejaDAL;

namespace SnapPlusV2.ManureAllocator
{
    /// <summary>
    /// Allows the user to choose a manure source and the amount to apply.
    /// End Product - A manure source.
    /// </summary>
    public class TInputsSelectManure
    {
        public NutrientSources ManureSource { get; set; }
        public double TotalAvailable { get; set; }
        public double TotalApplied { get; set; }
        public double SpreadRateMin { get; set; }
        public double SpreadRateMax { get; set; }
        public double SpreadRateFall { get; set; }

        public TInputsSelectManure()
        {
            // Every member starts with a non-null value or zero, so a fresh instance can be read
            // before any source is chosen.
            ManureSource = new NutrientSources();
            // Available manure starts at 0, unlike fertilizer, which starts at double.MaxValue.
            TotalAvailable = 0.0;
            TotalApplied = 0.0;
            SpreadRateMin = 0.0;
            SpreadRateMax = 0.0;
            SpreadRateFall = 0.0;
        }
    }

    /// <summary>
    /// Allows the user to choose a list of manure sources and the amount to apply
    /// from each.
    /// End Product - A manure source list.
    /// </summary>
    public class TInputsSelectManureList
    {
        public List<TInputsSelectManure> Sources { get; set; }

        public TInputsSelectManureList()
        {
            // The list starts empty, never null, so callers can add to it or loop over it straight
            // away.
            Sources = new List<TInputsSelectManure>();
        }
    }
}
