namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// A rotation DialogManageCropYears offers for pasting: its name and number of years.
    /// </summary>
    public class TManageCropYearsRotation
    {
        public string Name { get; set; } = "";
        public int Length { get; set; }
    }

    /// <summary>
    /// The crop year operation chosen in DialogManageCropYears.
    /// </summary>
    public enum STCropYears { Undefined, Add, Delete, Copy, Create, InsertRotation }
}
