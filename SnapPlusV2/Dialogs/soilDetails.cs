/*
 * Carries a soil's descriptive attributes as strings next to a fixed set of help lines, with no
 * logic of its own.
 */
using System.Collections.Generic;

namespace SnapPlusV2.Dialogs
{
    public class soilDetails
    {
        public string AgSoil { get; set; }
        public string Symbol { get; set; }
        public string Texture { get; set; }
        public string Group { get; set; }
        /// <summary>
        /// YieldPot and AvailWater are stored as text, so any numeric use needs parsing by the
        /// caller.
        /// </summary>
        public string YieldPot { get; set; }
        public string AvailWater { get; set; }
        public string Drainage { get; set; }
        public string Bedrock { get; set; }
        public string Temp { get; set; }

        public List<string> HelpText = new List<string>
        { "The predominant soil and is used to determine the nutrient recommendations.", "There are a number of underlying soil characteristics, such as available water capacity, which ",
          "are used in adjustments to the N recs (A2809, p18)."};
    }
}
