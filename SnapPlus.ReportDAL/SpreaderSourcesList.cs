/*
 * Adds to SpreaderSources spreader totals held in both tons and gallons, as doubles.
 */
using System;
using SnapPlus.BasicDAL;

namespace SnapPlus.ReportDAL
{
    public class SpreaderSourcesList : SpreaderSources
    {
        public Double totalSpreaderTons { get; set; }

        public Double totalSpreaderGallons { get; set; }
    }
}
