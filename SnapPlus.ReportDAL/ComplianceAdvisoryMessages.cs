/*
 * Holds one advisory message row per field, plus a comparer that treats two rows as equal when
 * their field name and message text match. cropYears and maskKey are ignored, so Distinct or
 * grouping with this comparer collapses repeated messages for a field.
 */
using System.Collections.Generic;
using System.Dynamic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace SnapPlus.ReportDAL
{
    public class ComplianceAdvisoryMessages
    {
        public string fieldName { get; set; }
        public string cropYears { get; set; }
        public int maskKey { get; set; }
        public string advisoryMsg { get; set; }
    }

    class messageEqualityComparer : IEqualityComparer<ComplianceAdvisoryMessages>
    {
        public bool Equals(ComplianceAdvisoryMessages b1, ComplianceAdvisoryMessages b2)
        {
            if (b2 == null && b1 == null)
            {
                return true;
            }
            else if (b1 == null || b2 == null)
            {
                return false;
            }
            else if(b1.fieldName == b2.fieldName && b1.advisoryMsg == b2.advisoryMsg)
            {
                return true;
            }
            else { return false; }
        }

        public int GetHashCode(ComplianceAdvisoryMessages bx)
        {
            // The hash is built from the same two members Equals compares, so rows that compare
            // equal land in the same bucket.
            return (bx.fieldName + bx.advisoryMsg).GetHashCode();
        }
    }
}
