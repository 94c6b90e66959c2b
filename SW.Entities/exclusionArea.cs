using System.Runtime.Serialization;


namespace SW.Entities
{
    /// <summary>
    /// exclude area for spatial analysis such as report and run off risk
    /// </summary>
    [DataContract]
    public class exclusionArea
    {
        /// <summary>
        /// All exposed members of an exclusion area, excluding snapidunique, are serialized through
        /// DataMember.
        /// </summary>
        [DataMember]
        public string SnapMapFarmID { get; set; }
        [DataMember]
        public string geometry { get; set; } //geometry
        [DataMember]
        public float acres { get; set; }
        [DataMember]
        public int gid { get; set; }
        [DataMember]
        public int ptype { get; set; }
        [DataMember]
        public string snapmapfeatureid { get; set; }
        /// <summary>
        /// Without DataMember this value is never serialized under DataContractSerializer, so it
        /// stays on the server side only.
        /// </summary>
        public string snapidunique { get; set; }

    }
}
