using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// A code and its name for a report legend (tillage abbreviations).
    /// </summary>
    public class LookUpDataField
    {
        public string code { get; set; }
        public string name { get; set; }
    }
}
