/*
 * Collects NetTopologySuite geometries together with counters for overlapping features and
 * records. It returns rectangular extents either around the whole set or around a buffered first
 * geometry. The constructor creates an empty collection, so callers add geometries before asking
 * for an envelope.
 */
using System.Collections.ObjectModel;
using NetTopologySuite.Geometries;
using NetTopologySuite.Geometries;

namespace SW.Entities
{
   /// <summary>
   /// special geometry collection to do heavy spatial analysis
   /// </summary>
    public class featureCollector
    {
        public int overlapfeatures { get; set; } = 0;
        public Collection<Geometry> geoCollection { get; set; }
        public int recordscount { get; set; }
        public int recordscountNamesChanged { get; set; }
        public featureCollector ()
        {
            recordscount = 0;
            geoCollection = new Collection<Geometry>();
        }
        /// <summary>
        /// BuildGeometry merges the collected geometries into one geometry, such as a
        /// multi-geometry or collection. Envelope then gives its axis-aligned bounding rectangle.
        /// </summary>
        public Geometry getEnvelope()
        {
            GeometryFactory factory = new GeometryFactory();

            var collection = factory.BuildGeometry(geoCollection);
            return collection.Envelope;
        }

        /// <summary>
        /// Uses only geoCollection[0]; indexing an empty collection throws. The buffer distance of
        /// 200 is in the geometry's own coordinate units, so a point at (0,0) yields the envelope
        /// from (-200,-200) to (200,200).
        /// </summary>
        public Geometry bufferEnvelope()
        {
            GeometryFactory factory = new GeometryFactory();

          var subtract =  geoCollection[0];
          var newb = subtract.Buffer(200);
            return newb.Envelope;
        }
    }
}
