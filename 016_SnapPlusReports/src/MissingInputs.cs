namespace SnapPlus.Reports
{
    /// <summary>
    /// A row of the compliance report's missing inputs: a model input problem of a field and year.
    /// </summary>
    public class MissingInputs
    {
        public string FieldName { get; set; }
        public int Year { get; set; }
        public string Message { get; set; }
    }
}
