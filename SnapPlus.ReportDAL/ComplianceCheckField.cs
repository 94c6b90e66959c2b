/*
 * Plain data holder for one row of the compliance check report. It holds the field's identity and
 * acres, the crop year and crop, the soil loss beside the field's T, the total PI, soil test P,
 * and excess N and P2O5. The rotational, application and restriction problems are carried as text.
 */
using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// A field crop year with its stored compliance results.
    /// </summary>
    public class ComplianceCheckField
    {
        public Guid fieldID { get; set; }
        public string subfarm { get; set; }
        public string fieldName { get; set; }
        public double acres { get; set; }
        public int cropYear { get; set; }
        public string cropName { get; set; }
        public double soilLoss { get; set; }
        public double fieldT { get; set; }
        public double totalPI { get; set; }
        public double soilTestP { get; set; }
        public double excessN { get; set; }
        public double excessP2O5 { get; set; }
        public string rotationalProblems { get; set; }
        public string appProblems { get; set; }
        public string restrictionProblems { get; set; }
    }
}
