namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Output record of DialogMrtnData. The dialog writes its choices straight to the crop year,
    /// so the record carries no values of its own.
    /// </summary>
    public class MrtnDataOutputs
    {
    }
}
