using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// A name and flag pair that the reports screen saves as XML (the expanded nodes of its tree).
    /// </summary>
    public class DataItem
    {
        public string Key { get; set; }
        public bool Value { get; set; }

        public DataItem()
        {
        }

        public DataItem(string key, bool value)
        {
            Key = key;
            Value = value;
        }
    }
}
