namespace SnapPlus.Models
{
    /// <summary>
    /// Value of a compliance row's ComplianceMask when it records no problem (ModelUtil clears
    /// the masks with it).
    /// </summary>
    public enum ComplianceProblemMask
    {
        None = 0,
    }

    /// <summary>
    /// Value of a compliance row's ProblemsCafoMask when it records no CAFO problem.
    /// </summary>
    public enum ComplianceCafoProblemMask
    {
        None = 0,
    }
}
