/*
 * Records an area's geometry with a season code, farm and feature ids, and a collection of field
 * strings that the area applies to. Every property except snapidunique is in the data contract.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace SW.Entities.SnapFeatures
{
    [DataContract]
    public class manureProhibArea
    {
        /// <summary>
        /// Starts fields as an empty collection so code that builds an area can add entries without
        /// a null check.
        /// </summary>
        public manureProhibArea()
        {
            this.fields = new Collection<string>();
        }
        [DataMember]
        public string snapmapfeatureid { get; set; }
        [DataMember]
        public string SnapMapFarmID { get; set; }
        [DataMember]
        public int seasonCode { get; set; }
        public string snapidunique { get; set; }
        [DataMember]
        public Collection<string> fields { get; set; }//fields
        [DataMember]
        public string geometry { get; set; } //geometry
    }
}
