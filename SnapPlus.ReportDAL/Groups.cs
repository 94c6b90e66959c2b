using SnapPlus.BasicDAL;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// This class is used for the groups report (report 10)
    /// </summary>
    /// <remarks>
    /// 7/31/11 - Created
    /// </remarks>
    public class Groups : Fields
    {
        /// <summary>
        /// Gets or sets the group name.
        /// </summary>
        public string groupName { get; set; }
    }
}
