/*
 * Feature record holding feature and farm ids with a geometry string. snapidunique has no
 * DataMember attribute, so the data contract omits it.
 */
using System.Runtime.Serialization;

namespace SW.Entities
{
    [DataContract]
    public class HeadlandStack
    {
        [DataMember]
        public string snapmapfeatureid { get; set; }
        [DataMember]
        public string SnapMapFarmID { get; set; }
        public string snapidunique { get; set; }
        [DataMember]
        public string geometry { get; set; }
    }
}
