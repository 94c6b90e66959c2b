namespace SnapPlus
{
    /// <summary>
    /// Specifies whether to run erosion only, or whether to run a full simulation
    /// </summary>
    public enum ErosionModelRunType { Normal, ErosionOnly }
}
