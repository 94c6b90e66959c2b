using System;
using System.Linq;
using SnapPlus.DejaDAL;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// this particular object is only used for the log
    /// </summary>
    public class SoilTestSummaryLog : Fields
    {
        /// <summary>
        /// farm name of where the test comes from
        /// </summary>
        public String farmName { get; set; }

        public String subfarm { get; set; }

        public String county { get; set; }

        public Guid soilTestID { get; set; }

        public String sampleName { get; set; }

        public String soilTestDate { get; set; }

        public String fieldName { get; set; }

        public Double fieldSize { get; set; }

        public String soilSeries { get; set; }

        public String soilSymbol { get; set; }

        /// <summary>
        /// Both counts start at 0. Guard against a recSampleCount of 0 before comparing actual to
        /// recommended samples.
        /// </summary>
        public Int32 recSampleCount { get; set; }

        public Int32 actualSampleCount { get; set; }

        public Double pDepth { get; set; }

        /// <summary>
        /// Defaults to false, so a row that never sets this is not flagged as too old.
        /// </summary>
        public Boolean isSoilTestTooOld { get; set; }
    }
}
