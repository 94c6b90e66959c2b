/*
 * Adds to PitSources pit totals in both tons and gallons, plus manNutrientName and manNutrientType
 * text.
 */
using System;
using SnapPlus.BasicDAL;

namespace SnapPlus.ReportDAL
{
    public class PitSourcesList : PitSources
    {

        public Double totalPitTons { get; set; }

        public Double totalPitGallons { get; set; }

        public string manNutrientName { get; set; }

        public string manNutrientType { get; set; }

    }
}
