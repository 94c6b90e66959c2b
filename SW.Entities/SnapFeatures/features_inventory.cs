/*
 * Pairs a tablename string with a featuretype string.
 */
namespace SW.Entities.SnapFeatures
{
    public class features_inventory
    {
        public string tablename { get; set; }
        public string featuretype { get; set; }
    }
}
