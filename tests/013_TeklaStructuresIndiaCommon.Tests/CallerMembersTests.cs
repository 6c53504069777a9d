using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.India.Common;
using Tekla.Structures.India.Common.Polygon;
using Tekla.Structures.India.Common.UI;
using Xunit;
using TSM = Tekla.Structures.Model;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TeklaStructuresIndiaCommon.Tests
{
    /// <summary>The members that parts 026, 006 and 027 call.</summary>
    public class CallerMembersTests
    {
        static TSM.Polygon Square(double x0, double y0, double size) => new TSM.Polygon
        {
            Points = new ArrayList { new Point(x0, y0, 0), new Point(x0 + size, y0, 0), new Point(x0 + size, y0 + size, 0), new Point(x0, y0 + size, 0) }
        };

        static double Area(TSM.Polygon polygon)
        {
            List<Point> p = polygon.Points.Cast<Point>().ToList();
            return System.Math.Abs(Enumerable.Range(0, p.Count).Sum(i => p[i].X * p[(i + 1) % p.Count].Y - p[(i + 1) % p.Count].X * p[i].Y)) / 2;
        }

        [Fact]
        public void RebarDiameterComesFromTheCatalogInEitherArgumentOrder()
        {
            Assert.Equal(12.0, Profile.GetRebarDiameter("Fe415", "12"));
            Assert.Equal(12.0, Profile.GetRebarDiameter("12", "Fe415", true));
            Assert.Equal(13.0, Profile.GetRebarDiameter("12", "Fe415", false));
            Assert.Equal(0.0, Profile.GetRebarDiameter("Fe415", "13"));
        }

        [Fact]
        public void PolygonOperationsGiveUnionIntersectionAndDifferenceWithHoles()
        {
            var operation = new PolygonOperation();
            var union = operation.PolygonOperations(Square(0, 0, 100), Square(50, 0, 100), PolygonOperation.PolygonOperationsEnum.UNION);
            Assert.Single(union);
            Assert.Equal(15000, Area(union[0].contourPolygon), 3);

            var hole = operation.PolygonOperations(Square(0, 0, 100), Square(25, 25, 50), PolygonOperation.PolygonOperationsEnum.DIFFERENCE);
            Assert.Single(hole);
            Assert.Equal(10000, Area(hole[0].contourPolygon), 3);
            Assert.Equal(2500, Area(Assert.Single(hole[0].holePolygons)), 3);

            Assert.Empty(operation.PolygonOperations(Square(0, 0, 10), Square(20, 0, 10), PolygonOperation.PolygonOperationsEnum.INTERSECTION));
        }

        [Fact]
        public void PolygonOffsetMovesEdgesToTheLeftOrRightInPlace()
        {
            // Counter-clockwise: left is inside.
            TSM.Polygon polygon = Square(0, 0, 100);
            PolygonOperation.PolygonOffset(polygon, new List<double> { 10 }, false, false);
            Assert.Equal(new Point(10, 10, 0), (Point)polygon.Points[0]);
            Assert.Equal(new Point(90, 90, 0), (Point)polygon.Points[2]);
            Assert.True(Geo.IsPointInsidePolygon2D(Square(0, 0, 100), (Point)polygon.Points[0]));

            polygon = Square(0, 0, 100);
            PolygonOperation.PolygonOffset(polygon, new List<double> { 10, 20 }, true, false);
            // Edge 0 by 10, the others by the last offset, 20; to the right is outside.
            Assert.Equal(new Point(-20, -10, 0), (Point)polygon.Points[0]);
            Assert.Equal(new Point(120, -10, 0), (Point)polygon.Points[1]);
            Assert.False(Geo.IsPointInsidePolygon2D(Square(0, 0, 100), (Point)polygon.Points[0]));
        }

        [Fact]
        public void GeometryRotatesAndComparesWithinTolerance()
        {
            Vector turned = Geometry.VectorRotate(new Vector(2, 0, 0), 90, new Vector(0, 0, 1));
            Assert.Equal(new Point(0, 2, 0), turned);
            Assert.Equal(new Point(1, 2, 3), Geometry.MidPoint(new Point(0, 0, 0), new Point(2, 4, 6)));
            Assert.True(Geometry.VectorIsParallel(new Vector(0, 0, 5), new Vector(0, 0, -1)));
            Assert.False(Geometry.VectorIsParallel(new Vector(0, 0, 5), new Vector(0, 1, 1)));
            Assert.True(Geometry.IsCollinear(new Point(0, 0, 0), new Point(5, 5, 0), new Point(10, 10, 0)));
            Assert.False(Geometry.IsCollinear(new Point(0, 0, 0), new Point(5, 6, 0), new Point(10, 10, 0)));
            Assert.True(Compare.IsEqual(1.0, 1.0005));
            Assert.False(Compare.IsEqual(1.0, 1.002));
        }

        public class Data : PluginDataBase
        {
            [StructuresFieldDefaultValue("12")] public string Size = "";
            [StructuresFieldDefaultValue(24d)] public double Radius = Constants.DOUBLE_DEFAULT;
            [StructuresFieldDefaultValue(11)] public int Class = Constants.INT_DEFAULT;
            [StructuresFieldDefaultValue(0.0)] public double Offset = 40;
        }

        [Fact]
        public void ProcessDefaultsFillsOnlyUnsetFields()
        {
            var data = new Data();
            data.ProcessDefaults(this, false);
            Assert.Equal("12", data.Size);
            Assert.Equal(24.0, data.Radius);
            Assert.Equal(11, data.Class);
            Assert.Equal(40.0, data.Offset);
        }

        [Fact]
        public void ExtensionIconIsSetOnTheForm()
        {
            using (var form = new Form())
            {
                TeklaControlsExtender.SetTeklaExtensionIcon(form);
                Assert.Equal(16, form.Icon.Width);
            }
        }
    }
}
