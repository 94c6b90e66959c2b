using System.Runtime.Serialization;

namespace SW.Entities.SnapFeatures
{
    /// <summary>
    /// Entity class of channel/waterway
    /// </summary>
    [DataContract]
    public class con_FlowChan
    {
        /// <summary>
        /// Every member except snapidunique takes part in serialization.
        /// </summary>
        [DataMember]
        public string SnapMapFarmID { get; set; }
        [DataMember]
        public double acres { get; set; }
        [DataMember]
        public bool cafo { get; set; }
        /// <summary>
        /// buffer and width are integers whose units are not given here.
        /// </summary>
        [DataMember]
        public int buffer { get; set; }
        [DataMember]
        public int ptype { get; set; }
        [DataMember]
        public string geometry { get; set; } //geometry
        [DataMember]
        public int width { get; set; }
        [DataMember]
        public int gid { get; set; }
        [DataMember]
        public bool condToNavWater { get; set; }
        /// <summary>
        /// We use this as a temporal unique identifier, so we can match more easily on the javascript side.
        /// </summary>
        [DataMember]
        public string snapmapfeatureid { get; set; }


        /// <summary>
        /// Not a DataMember, so it is left out of serialized output.
        /// </summary>
        public string snapidunique { get; set; }
    }
}
