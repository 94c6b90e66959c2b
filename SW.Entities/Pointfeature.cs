/*
 * Point map feature with a geometry, an integer type code, a name, and feature, collection and
 * farm identifiers. Only the DataMember properties go into the contract, so snapunique, service
 * and objectid are not serialized. service starts as "SnapMaps" until it is assigned.
 */
using System.Runtime.Serialization;

namespace SW.Entities
{
    [DataContract]
    public class Pointfeature
    {
        [DataMember]
        public string geometry { get; set; }
        [DataMember]
        public int pointtype { get; set; }//filled in on controller based in the service
        [DataMember]
        public string name { get; set; }
        [DataMember]
        public string snapmapfeatureid { get; set; }
        [DataMember]
        public string collectionname { get; set; }
        [DataMember]
        public string SnapMapFarmID { get; set; }
        public string snapunique { get; set; }
        public string service { get; set; } = "SnapMaps";//default value

        public string objectid { get; set; }
    }
}
