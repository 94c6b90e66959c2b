namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// This class acts an interface to return any crop data messages from LUCropDataRestrictions table.
    /// </summary>
    /// <remarks>
    /// 07/12/19 - created
    /// </remarks>
    public class LookUpCropDataRestrictions
    {
        /// <summary>
        /// The code identifies which restriction applies, and notes holds the message text returned
        /// from LUCropDataRestrictions.
        /// </summary>
        public string code { get; set; }

        public string notes { get; set; }
        

    }
}
