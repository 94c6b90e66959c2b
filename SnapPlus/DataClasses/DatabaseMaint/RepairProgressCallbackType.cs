/*
 * Callback signature for reporting repair progress as a message and percent.
 */
namespace SnapPlus.DataClasses.DatabaseMaint
{
    public delegate void RepairProgressCallbackType(string message, int percent);
}
