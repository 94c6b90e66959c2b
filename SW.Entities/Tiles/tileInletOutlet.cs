using System.Runtime.Serialization;

namespace SW.Entities.Tiles
{
    /// <summary>
    /// Tile point with an integer code and objectid and a geometry string, tied to a farm id.
    /// </summary>
    public class tileInletOutlet
    {
        [DataMember]
        public string SnapMapFarmID { get; set; }
        [DataMember]
        public int code { get; set; }
        [DataMember]
        public string geometry { get; set; } //geometry
        [DataMember]
        public int objectid { get; set; }

    }
}
