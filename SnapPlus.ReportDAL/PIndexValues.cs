/*
 * Reuses DejaDAL.FieldPlans under a report-layer name, adding no members.
 */
namespace SnapPlus.ReportDAL
{
    public class PIndexValues: DejaDAL.FieldPlans
    {
    }
}
