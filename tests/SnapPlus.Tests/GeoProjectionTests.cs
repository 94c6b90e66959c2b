/*
 * Tests GeoProjection on a 100 by 50 rectangle given as WKT text. The cases split it with a line,
 * leave it whole when the line misses it, join two halves with a union, and buffer a point. Every
 * result comes back as WKT text, and NetTopologySuite's WKTReader parses it so that areas and
 * containment can be checked.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Common_Core_Classes;
using NetTopologySuite.IO;
using Xunit;

namespace SnapPlus.Tests
{
    public class GeoProjectionTests
    {
        const string Field = "POLYGON ((0 0, 100 0, 100 50, 0 50, 0 0))";

        [Fact]
        public void SplittingAFieldGivesPiecesWhoseAreasAddUpToTheWhole()
        {
            // A cut at x = 30 gives a 30 by 50 piece of 1500 and a 70 by 50 piece of 3500, which
            // add up to the field's 5000.
            var pieces = new GeoProjection().splitPolygon(Field, "LINESTRING (30 -10, 30 60)");
            var reader = new WKTReader();
            Assert.Equal(2, pieces.Count);
            Assert.Equal(5000, pieces.Sum(p => reader.Read(p).Area), 6);
            Assert.Contains(pieces, p => System.Math.Abs(reader.Read(p).Area - 1500) < 1e-6);
        }

        [Fact]
        public void ALineThatMissesTheFieldLeavesItWholeAndUnionRejoinsPieces()
        {
            var geo = new GeoProjection();
            Assert.Single(geo.splitPolygon(Field, "LINESTRING (200 -10, 200 60)"));
            var halves = new Collection<string> { "POLYGON ((0 0, 50 0, 50 50, 0 50, 0 0))", "POLYGON ((50 0, 100 0, 100 50, 50 50, 50 0))" };
            Assert.Equal(5000, new WKTReader().Read(geo.UnionPolygons(halves)).Area, 6);
        }

        [Fact]
        public void BufferProjectsToMetresAndBack()
        {
            string buffered = new GeoProjection().Buffer("POINT (-10000000 5500000)", 100);
            var shape = new WKTReader().Read(buffered);
            Assert.True(shape.Contains(new WKTReader().Read("POINT (-10000000 5500000)")));
            Assert.InRange(shape.Envelope.Area, 1.0e4, 1.0e6);
        }
    }
}
