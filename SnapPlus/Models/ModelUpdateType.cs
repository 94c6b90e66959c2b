/*
 * Kinds of model update request, with Invalid as the zero default.
 */
namespace SnapPlus.Models
{
    public enum ModelUpdateType
    {
        Invalid=0,
        Results=1,
        Force=2,
    }
}
