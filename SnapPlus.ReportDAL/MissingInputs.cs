using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// A model input that is missing for a field year.
    /// </summary>
    public class MissingInputs
    {
        public string FieldName { get; set; }
        public int Year { get; set; }
        public string Message { get; set; }
    }
}
