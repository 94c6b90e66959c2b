/*
 * Adds a field identifier and a message string to a bounding extent.
 */
using System.Runtime.Serialization.Json;

namespace SW.Entities.Base
{
    public class GeoExtent : GeoExtentBase
    {
        public string SnapMapFieldID { get; set; }
        public string message { get; set; }
    }
}
