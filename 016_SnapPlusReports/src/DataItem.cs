namespace SnapPlus.Reports
{
    /// <summary>
    /// One saved node of the report tree: its name and whether it is expanded (XML serialized).
    /// </summary>
    public class DataItem
    {
        public string Key;
        public bool Value;

        public DataItem() { }

        public DataItem(string key, bool value)
        {
            Key = key;
            Value = value;
        }
    }
}
