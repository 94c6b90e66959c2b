/*
 * Describes one application row for the change-applications step: its source, season, acres code,
 * spread method, rate, notes and timing. It also carries the current crop and the two prior crops.
 * The constructor sets every string to empty and Rate to zero.
 */
using System;

namespace SnapPlusV2.CropRotations
{
    public class TApplicationsChangeStep3
    {
        public string SourceClass { get; set; }
        public string SourceName { get; set; }
        public string Season { get; set; }
        /// <summary>
        /// The constructor does not set this, so it starts at the int default of 0.
        /// </summary>
        public int AcresCode { get; set; }
        public string SpreadMethod { get; set; }
        public Double Rate { get; set; }
        public string AppNotes { get; set; }
        public string AppTime { get; set; }

        public string CropIs { get; set; }
        public string CropPrior1 { get; set; }
        public string CropPrior2 { get; set; }

        public TApplicationsChangeStep3()
        {
            SourceClass = "";
            SourceName = "";
            Season = "";
            SpreadMethod = "";
            Rate = 0.00;
            AppNotes = "";
            AppTime = "";

            CropIs = "";
            CropPrior1 = "";
            CropPrior2 = "";
        }
    }
}
