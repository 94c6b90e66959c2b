/*
 * Holds a distance and a slope value for one field, keyed by snapmapfieldid. All three properties
 * are serialized.
 */
using System.Runtime.Serialization;

namespace SW.Entities.SnapFeatures
{
    [DataContract]
    public class sw_Fields_SlopetoWater
    {
        [DataMember]
        public string snapmapfieldid { get; set; }
        [DataMember]
        public double distance  { get; set; }
        [DataMember]
        public double slope { get; set; }
    }
}
