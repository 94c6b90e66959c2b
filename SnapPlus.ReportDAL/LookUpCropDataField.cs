using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// A crop abbreviation and crop name for a report legend.
    /// </summary>
    public class LookUpCropDataField
    {
        public string code { get; set; }
        public string name { get; set; }
    }
}
