/*
 * Holds MRTN settings for a year range: NPrice, a crop price, a price ratio and a range point. It
 * also holds whether the crop is corn.
 */
using static SnapPlus.Utility.Lists;

namespace SnapPlusV2.CropRotations
{
    public class TOutputsEditMRTNSettingsStep3
    {
        public int StartYear { get; set; }
        public int EndYear { get; set; }

        public double NPrice { get; set; }
        public double CropPrice { get; set; }
        public double PriceRatio { get; set; }
        public int RangePoint { get; set; }
        public bool IsCorn { get; set; }

        public TOutputsEditMRTNSettingsStep3() 
        {
            // Every numeric setting starts at -1, and IsCorn alone starts true. PriceRatio is
            // stored as its own value and is not worked out from the two prices here.
            StartYear = -1;
            EndYear = -1;

            NPrice = -1;
            CropPrice = -1;
            PriceRatio = -1;
            RangePoint = -1;
            IsCorn = true;
        }
    }
}
