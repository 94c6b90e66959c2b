namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// This class is used to report the total number of fields and the total number
    /// of field acres for NM1.
    /// </summary>
    /// <remarks>
    /// 7/27/11 - Created for data layer to report total number of fields and 
    /// total number of field acres for NM1 engine.
    /// </remarks>
    public class NM1TotalNumbers
    {
        /// <summary>
        /// Field count and acre total are reported together for NM1, so both must cover the same
        /// set of fields.
        /// </summary>
        public int totalFields { get; set; }

        public double totalFieldAcres { get; set; }
        
    }
}
