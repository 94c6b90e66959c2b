// Small working replacement for GeometryTransform of the NetTopologySuite 1.x coordinate-system
// bridge (not served for NetTopologySuite 2.x): projects every coordinate of a geometry through a
// ProjNET math transform.
using NetTopologySuite.Geometries;
using NetTopologySuite.Geometries.Utilities;
using ProjNet.CoordinateSystems.Transformations;

namespace NetTopologySuite.CoordinateSystems.Transformations
{
    public static class GeometryTransform
    {
        public static Geometry TransformGeometry(GeometryFactory factory, Geometry geometry, MathTransform transform)
        {
            return new Projector(transform).Transform(geometry);
        }

        private sealed class Projector : GeometryTransformer
        {
            private readonly MathTransform transform;
            public Projector(MathTransform transform) { this.transform = transform; }

            protected override CoordinateSequence TransformCoordinates(CoordinateSequence coords, Geometry parent)
            {
                CoordinateSequence result = coords.Copy();
                for (int i = 0; i < result.Count; i++)
                {
                    (double x, double y) = transform.Transform(result.GetX(i), result.GetY(i));
                    result.SetX(i, x);
                    result.SetY(i, y);
                }
                return result;
            }
        }
    }
}
