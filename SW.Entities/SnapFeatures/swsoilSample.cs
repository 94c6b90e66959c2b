/*
 * Describes one soil sample point on a field: farm, field and feature ids, the sample name and
 * soil symbol, the geometry, and an error string. It also carries N, P2O5 and K2O recommendation
 * doubles for the crop and for a second crop, plus NI65 and NI85 values. Every property except
 * snapidunique is part of the data contract.
 */
using System;
using System.Runtime.Serialization;

namespace SW.Entities.SnapFeatures
{
    [DataContract]
    public class swsoilSample
    {
        /// <summary>
        /// snapmapfeatureid starts as an empty string rather than null, so it serializes as a
        /// string even when no feature id is assigned.
        /// </summary>
        [DataMember]
        public string snapmapfeatureid { get; set; } = "";
        public string snapidunique { get; set; }
        [DataMember]
        public string SnapMapFarmID { get; set; }
        [DataMember]
        public string SnapMapFieldID { get; set; }
        [DataMember]
        public Guid fieldID { get; set; }
        [DataMember]
        public string sampleName { get; set; }
        [DataMember]
        public string soilSymbol { get; set; }
        [DataMember]
        public double RecN { get; set; }
        [DataMember]
        public double RecP2O5 { get; set; }
        [DataMember]
        public double RecK2O { get; set; }
        [DataMember]
        public double RecCrop2N { get; set; }
        [DataMember]
        public double RecCrop2P2O5 { get; set; }
        [DataMember]
        public double RecCrop2K2O { get; set; }
        [DataMember]
        public double NI65 { get; set; }
        [DataMember]
        public double NI85 { get; set; }
        [DataMember]
        public string geometry { get; set; }
        [DataMember]
        public string error { get; set; }


    }
}
