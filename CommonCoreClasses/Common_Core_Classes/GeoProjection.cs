/*
 * Geometry helpers built on NetTopologySuite that take and return WKT text. Splitting and clipping
 * both node the boundaries involved, polygonize the resulting line work, and keep only the faces
 * whose interior point lies inside the right shapes. UnionPolygons merges a list of WKT polygons
 * into one. Buffer projects a shape from Web Mercator to UTM zone 16 north, buffers it in metres
 * and projects it back. The instance keeps a WKT reader and the last buffered feature between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Operation.Buffer;
using System.Collections.ObjectModel;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using NetTopologySuite.Features;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;
using NetTopologySuite.CoordinateSystems.Transformations;
using NetTopologySuite.Operation.Union;
using NetTopologySuite.Operation.Polygonize;
using NetTopologySuite.Operation.Linemerge;
using NetTopologySuite.Geometries.Utilities;
using SW.Entities;

namespace Common_Core_Classes
{
    public class GeoProjection
    {
        /// <summary>
        /// Used by UnionPolygons and Buffer; splitPolygon creates its own reader.
        /// </summary>
        WKTReader wkt;
        /// <summary>
        /// Holds the result of the latest Buffer call, which Buffer returns again when it is given
        /// an empty string.
        /// </summary>
        Feature feature;
        public GeoProjection()
        {

            wkt = new WKTReader();
            feature = new Feature();
        }

        /// <summary>
        /// Intersects each component of a with mask separately, giving one result per component in
        /// order; components that miss the mask give empty geometries and are not dropped. For
        /// example, a three-part MultiPolygon yields a list of three.
        /// </summary>
        public List<Geometry> clip(Geometry a, Geometry mask)
        {
            List<Geometry> result = new List<Geometry>();

            for (int i = 0; i < a.NumGeometries; i++)
            {
                Geometry clipped = a.GetGeometryN(i).Intersection(mask);
                result.Add(clipped);                
            }
            return result;
        }
        /// <summary>
        /// Extracts every line from the geometry and builds each closed face the lines enclose. The
        /// callers union the lines first, so they arrive already noded.
        /// </summary>
        internal static Geometry Polygonize(Geometry geometry)
        {
            // Get lines
            ICollection<Geometry> lines = NetTopologySuite.Geometries.Utilities.LineStringExtracter.GetLines(geometry);

            Polygonizer plgnzr = new Polygonizer();
            plgnzr.Add(lines);
            ICollection<Geometry> polys = plgnzr.GetPolygons();
            Geometry[] polyGeoms = GeometryFactory.ToGeometryArray(polys);

            return geometry.Factory.CreateGeometryCollection(polyGeoms);
        }

        internal static List<string> SplitPolygon(Geometry polygon, Geometry line)
        {
            // The union nodes the boundary and the cutting line where they cross, so the
            // polygonizer sees separate edges. A line that never fully crosses the polygon yields
            // only the original face.
            Geometry nodedGeometry = polygon.Boundary.Union(line);
            Geometry polized = Polygonize(nodedGeometry);

            List<string> vPolys = new List<string>();
            // Test whether each polygon is valid and add to vPolys
            for (int i = 0; i < polized.NumGeometries; i++)
            {
                // The polygonizer returns only polygons, so this cast holds. A face that fills a
                // hole of the input fails the Contains test and is dropped.
                Polygon p = (Polygon)polized.GetGeometryN(i);
                // Use interior point because it is obviously inside the polygon, 
                // while of course a point on the polygon's boundary might not be contained
                if (polygon.Contains(p.InteriorPoint))
                    vPolys.Add(p.AsText());
            }
            return vPolys;
        }

        /// <summary>
        /// Clip a polygon with another polygon.
        /// </summary>
        /// <param name="polygon"></param>
        /// <param name="clipPolygon"></param>
        /// <returns></returns>
        internal static Geometry ClipPolygon(Geometry polygon, Geometry clipPolygon)
        {
            // First polygonise the polygon boundaries
            Geometry nodedGeometry = polygon.Boundary.Union(clipPolygon.Boundary);
            // Nodes both boundaries together so that every face of the overlay comes out of the
            // polygonizer.
            Geometry polized = Polygonize(nodedGeometry);

            List<Geometry> vPolys = new List<Geometry>();
            // Test whether each polygon is valid and add to vPolys
            for (int i = 0; i < polized.NumGeometries; i++)
            {
                // A face is kept only when its interior point lies in both shapes, which leaves
                // just the faces of their intersection.
                Polygon poly = (Polygon)polized.GetGeometryN(i);
                Point pt = poly.InteriorPoint;
                // Use interior point because it is obviously inside the polygon, 
                // while of course a point on the polygon's boundary might not be contained
                if (polygon.Contains(pt) && clipPolygon.Contains(pt))
                    vPolys.Add(poly);
            }
            // BuildGeometry gives a Polygon for one face, a MultiPolygon for several, and an empty
            // collection when no face qualifies.
            return polygon.Factory.BuildGeometry(vPolys);
        }

        /// <summary>
        /// Parses both WKT strings and returns each piece of the split polygon as WKT.
        /// </summary>
        public List<string> splitPolygon(string poly, string linestring)
        {
            WKTReader wkt2 = new WKTReader();
            Geometry polyGeom = wkt2.Read(poly);
            Geometry lineGeom = wkt2.Read(linestring);
            return SplitPolygon(polyGeom, lineGeom);
        }
        public string UnionPolygons(Collection<string> polygons)
        {
            // Needs at least one element, because an empty collection throws here on polygons[0].
            Geometry outpolygon = wkt.Read(polygons[0]);

            GeometryFactory geomFactory = new GeometryFactory();
            Collection<Geometry> geomStoreCollection = new Collection<Geometry>();
            // Parses every string, including the first one again, into the collection that is
            // unioned.
            for (int j = 0, i = 0; i < polygons.Count; i++)
            {
                Geometry g = wkt.Read(polygons[i]);
                geomStoreCollection.Add(g);
            }
            return combineIntoOneGeometry(geomStoreCollection).ToString();
        }

        /// <summary>
        /// Combine multiple polygons into one by performing a union of all geoms in the collection
        /// </summary>
        /// <param name="geometryCollection"></param>
        /// <returns></returns>
        private static string combineIntoOneGeometry(Collection<Geometry> geometryCollection)
        {
            // create the GeometryFactory
            GeometryFactory geometryFactory = new GeometryFactory();

            // combine into a single geometry
            Geometry geometryCollection2 = geometryFactory.BuildGeometry(geometryCollection);

            // create a set-theoretic union of the geometry.  
            // This methods returns the input geometries as a set with no duplicate points.
            Geometry unionGeom = geometryCollection2.Union();
            // Only a polygonal union yields text. A union of any other type, such as a
            // GeometryCollection, returns an empty string.
            if (unionGeom.GeometryType == "MultiPolygon")
            {
                MultiPolygon p = (MultiPolygon)unionGeom;
                Feature f1 = new Feature();
                f1.Geometry = (Geometry)p;
                return f1.Geometry.AsText();
            }
            else if (unionGeom.GeometryType == "Polygon")
            {
                Polygon p = (Polygon)unionGeom;
                Feature f1 = new Feature();
                f1.Geometry = (Geometry)p;
                return f1.Geometry.AsText();
            }
            else
            {
                return "";
            }

        }      

        /// <summary>
        /// dist is in UTM metres, because the buffer is applied after projection.
        /// </summary>
        public string Buffer(string geo, double dist)
        {
            if (geo != "")
            {
                Geometry rgeo = wkt.Read(geo);

                // Buffering an invalid shape by a small distance rebuilds it as a valid one before
                // projection; that distance is in the input's units.
                if (rgeo.IsValid == false)
                {
                    rgeo = rgeo.Buffer(0.01);
                }
                Feature f = new Feature();
                f.Geometry = rgeo;

                // Input coordinates are treated as Web Mercator and moved to UTM zone 16 north,
                // where lengths are in metres.
                CoordinateSystem utm = ProjNet.CoordinateSystems.ProjectedCoordinateSystem.WGS84_UTM(16, true);
                CoordinateSystem wgs84 = ProjectedCoordinateSystem.WebMercator;
                CoordinateTransformationFactory ctfac = new CoordinateTransformationFactory();
                ICoordinateTransformation trans = ctfac.CreateFromCoordinateSystems(wgs84, utm);

                Geometry geom2 = NetTopologySuite.CoordinateSystems.Transformations.GeometryTransform.TransformGeometry(
                    GeometryFactory.Default, f.Geometry, trans.MathTransform);

                feature = new Feature();
                // The buffered shape replaces the shared feature, so a later call with an empty
                // string returns it.
                feature.Geometry = geom2.Buffer(dist);
                
                jGeometry gm = new jGeometry();
                gm.area = feature.Geometry.Area * 0.000247105;

                ctfac = new CoordinateTransformationFactory();
                // The reverse transform brings the buffered shape back to Web Mercator before it
                // is written out.
                trans = ctfac.CreateFromCoordinateSystems(utm, wgs84);

                geom2 = NetTopologySuite.CoordinateSystems.Transformations.GeometryTransform.TransformGeometry(
                   GeometryFactory.Default, feature.Geometry, trans.MathTransform);
                feature.Geometry = geom2;

                return feature.Geometry.AsText();
            }
            else // this is a feature
            {
                // Nothing is parsed here. The result is the feature from the previous call, or the
                // constructor's new Feature if Buffer has not run yet.
                return feature.Geometry.AsText();
            }
        }
    }
}
