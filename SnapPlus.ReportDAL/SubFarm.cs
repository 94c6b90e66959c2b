/*
 * Extends BasicDAL.Fields with one extra text property, subfarm.
 */
namespace SnapPlus.ReportDAL
{
    public class SubFarm: BasicDAL.Fields
    {
        public string subfarm { get; set; }
    }
}
