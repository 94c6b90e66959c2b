using SnapPlus.BasicDAL;

namespace SnapPlus.ReportDAL
{
    // This class is used to report the field notes for report 3.
    /// <remarks>
    /// 7/27/11 - Created
    /// </remarks>
    public class FieldNotes : Fields
    {

        /// <summary>
        /// Subfarm lets Report 3 group field notes by subfarm.
        /// </summary>
        public string subfarm { get; set; }
    }
    
}
