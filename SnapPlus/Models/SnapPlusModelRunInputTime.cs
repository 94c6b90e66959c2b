namespace SnapPlus.Models
{
    /// <summary>
    /// We pass time objects aroud a lot
    /// so lets define it here
    /// </summary>
    public class SnapPlusModelRunInputTime { }
}
