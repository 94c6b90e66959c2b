/*
 * Soil restriction record for a field, implementing ISoilRestriction with field and farm ids, an
 * integer restriction code, acres, distance to the field edge and a waterway flag. geometry and
 * collectionname are not part of the data contract.
 */
using System;
using System.Runtime.Serialization;
using SW.Entities.Interfaces;

namespace SW.Entities
{
    [DataContract]
    public class soilRestriction: ISoilRestriction
    {
        [DataMember]
        public string SnapMapFieldID { get; set; }
        [DataMember]
        public string SnapMapFarmID { get; set; }
        [DataMember]
        public bool condToNavWater { get; set; }
        [DataMember]
        public Guid fieldid { get; set; }
        public string geometry { get; set; }
        [DataMember]
        public int restrictionCode { get; set; }
        [DataMember]
        public double acres { get; set; }
        [DataMember]
        public double distancetofieldedge { get; set; }
        public string collectionname { get; set; }
    }
}
