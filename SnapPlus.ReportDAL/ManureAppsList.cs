/*
 * A report row extending Fields with the farm, subfarm, crop, prior crop and the manure,
 * fertilizer and lime applications on it. Every member is an auto-property with no checks, so
 * unset numbers read 0 and unset strings read null.
 */
using SnapPlus.BasicDAL;
using System;

namespace SnapPlus.ReportDAL
{
    public class ManureAppsList : Fields
    {
        public String farmName { get; set; }
        public String subfarm { get; set; }
        public string fertilizerName { get; set; }
        public string manureName { get; set; }
        public string limeSourceName { get; set; }
        /// <summary>
        /// Crop years are plain ints with no range check, so an unset year reads 0.
        /// </summary>
        public int cropYear { get; set; }
        public double mRate { get; set; }
        public double fRate { get; set; }
        public double lRate { get; set; }
        public string cropName { get; set; }
        public string nRestriction { get; set; }
        public string spreadMethod { get; set; }

        public string npk { get; set; }

        public string credits { get; set; }
        public double totalAmt { get; set; }

        public string priorCropName { get; set; }
        public int priorCropYear { get; set; }
        /// <summary>
        /// Held as text, unlike the numeric appAcres below.
        /// </summary>
        public string totalManureAcres { get; set; }

        public string mseason { get; set; }
        public string fseason { get; set; }
        public string lseason { get; set; }

        public Double appAcres { get; set; }

        public String spAcresType { get; set; }

    }
}
