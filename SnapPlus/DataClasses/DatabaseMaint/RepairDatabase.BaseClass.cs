namespace SnapPlus.DataClasses.DatabaseMaint
{
    public partial class RepairDatabase : SnapPlus.Abstract.AbstractSnapPlus
    {
    }
}
