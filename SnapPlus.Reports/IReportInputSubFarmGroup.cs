/*
 * Declares three scope queries: an int mode, a bool flag and a name.
 */
namespace SnapPlus.Reports
{
    public interface IReportInputSubFarmGroup
    {
        int getReportMode();
        bool IsSubFarmMode();
        string SubFarmGroupName();
    }
}
