/*
 * Map text label whose annotext sits at a geometry with an integer fontsize and rotation. It is
 * keyed by farm, feature and collection name. snapidunique has no DataMember attribute.
 */
using System.Runtime.Serialization;

namespace SW.Entities.SnapFeatures
{
    public class annotation
    {
        [DataMember]
        public string SnapMapFarmID { get; set; }
        [DataMember]
        public int fontsize { get; set; }
        [DataMember]
        public int rotation { get; set; }
        [DataMember]
        public string annotext { get; set; }
        [DataMember]
        public string snapmapfeatureid { get; set; }
        public string snapidunique { get; set; }
        [DataMember]
        public string geometry { get; set; } //geometry
        [DataMember]
        public string collectionname { get; set; }
    }
}
