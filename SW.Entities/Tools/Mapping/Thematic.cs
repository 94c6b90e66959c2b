using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SW.Entities.Tools.Mapping
{
    /// <summary>
    /// Settings for a thematic map of a farm: the number of classes, the variable and geoname to
    /// map, and parallel string lists of class breaks and colors.
    /// </summary>
    public class Thematic
    {
        [DataMember]
        public string SnapMapFarmID { get; set; }
        [DataMember]
        public int classes { get; set; }
        [DataMember]
        public string variable { get; set; }
        [DataMember]
        public string geoname { get; set; }
        [DataMember]
        public List<string> classbreaks { get; set; }
        [DataMember]
        public List<string> colors { get; set; }
    }
}
