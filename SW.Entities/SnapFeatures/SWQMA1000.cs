/*
 * Feature record with a long gid, a geometry string and a snapmapfeatureid, all three in the data
 * contract.
 */
using System.Runtime.Serialization;

namespace SW.Entities.SnapFeatures
{
    [DataContract]
    public class SWQMA1000
    {
        [DataMember]
        public long gid { get; set; }
        [DataMember]
        public string geometry { get; set; }
        [DataMember]
        public string snapmapfeatureid { get; set; }
    }
}
