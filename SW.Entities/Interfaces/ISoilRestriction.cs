/*
 * Requires a field ID, geometry string, acreage and integer restriction code.
 */
namespace SW.Entities.Interfaces
{
    public interface ISoilRestriction
    {
        string SnapMapFieldID { get; set; }
        string geometry { get; set; }
        double acres { get; set; }
        int restrictionCode { get; set; }

    }
}
