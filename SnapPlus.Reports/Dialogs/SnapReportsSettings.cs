namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Choices the report dialogs share: the preparer picked in the last PreparerComboBox.
    /// </summary>
    public static class SnapReportsSettings
    {
        public static string PreparerValue { get; set; }
    }
}
