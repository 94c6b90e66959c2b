/*
 * Holds the rotation settings to edit for a farm: the length in years, the start year, and the
 * contouring and filter strip values.
 */
using static SnapPlus.Utility.Lists;
using System;

namespace SnapPlusV2.CropRotations
{
    public class TOutputsEditRotationSettingsStep3
    {
        public System.Guid FarmID { get; set; }

        public int LengthInYears { get; set; }
        public int StartYear { get; set; }

        /// <summary>
        /// Contouring and filter strips are integer codes here, unlike the "None" text defaults in
        /// TOutputsAddStep3. Both start at -1.
        /// </summary>
        public int Contouring { get; set; }
        public int FilterStrips { get; set; }

        public TOutputsEditRotationSettingsStep3() 
        {
            FarmID = Guid.Empty;
            LengthInYears = -1;
            StartYear = -1;
            Contouring = -1;
            FilterStrips = -1;
        }
    }
}
