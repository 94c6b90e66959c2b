/*
 * Carries one map feature for a farm, including identifiers, name, geometry kept as a string, an
 * integer point type and collection name, each property marked for data-contract serialization.
 */
using System.Runtime.Serialization;

namespace MITEVEX.Entities
{
    public class RFeatures
    {
         [DataMember]
        public string SnapMapFarmID { get; set; }
         [DataMember]
        public string pointid { get; set; }
         [DataMember]
        public string name { get; set; }
        [DataMember]
        public string geometry { get; set; }
        [DataMember]
        public int  pointtype { get; set; }
         [DataMember]
        public string collectionname { get; set; }
    }
}
