namespace SnapPlus.Util
{
    /// <summary>
    /// Shared constant values. MISSING_VALUE_INT marks a value never set or never computed
    /// (the stored default of the field plan model results, e.g. FieldPlans.AvgPI).
    /// </summary>
    public static class SnapConstants
    {
        public const int MISSING_VALUE_INT = -9999;
    }
}
