/*
 * Holds a rectangle's minimum and maximum x and y as floats.
 */
using System.Runtime.Serialization.Json;

namespace SW.Entities.Base
{
    public class GeoExtentBase
    { public float xmin { get; set; }
        public float ymin { get; set; }
        public float xmax { get; set; }
        public float ymax { get; set; }

    }
}
