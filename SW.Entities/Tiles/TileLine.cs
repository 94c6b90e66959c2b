/*
 * Tile line feature with a farm id, a geometry, the field strings it relates to, and feature ids.
 * snapidunique is not in the data contract.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace SW.Entities.Tiles
{
    [DataContract]
    public class TileLine
    {
        /// <summary>
        /// Creates fields as an empty collection so callers building a line in code can add to it
        /// directly.
        /// </summary>
        public TileLine()
        {
            this.fields = new Collection<string>();
        }
        [DataMember]
        public string SnapMapFarmID { get; set; }
        [DataMember]
        public string geometry { get; set; } //geometry
        [DataMember]
        public Collection<string> fields { get; set; }//fields
        [DataMember]
        public string snapmapfeatureid { get; set; }
        public string snapidunique { get; set; }
    }
}
