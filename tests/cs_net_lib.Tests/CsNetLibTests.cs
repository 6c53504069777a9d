using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using cs_net_lib;
using Tekla.Structures;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using TSM = Tekla.Structures.Model;
using Xunit;
using static cs_net_lib.Drawings;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace cs_net_lib.Tests
{
    /// <summary>The rules of the library, each test on a model folder of its own.</summary>
    public class CsNetLibTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "csnetlib-" + Guid.NewGuid().ToString("N"));

        public CsNetLibTests()
        {
            Directory.CreateDirectory(folder);
            ModelFolder.Open(folder);
        }

        public void Dispose()
        {
            new TSM.Model().GetWorkPlaneHandler().SetCurrentTransformationPlane(new TSM.TransformationPlane());
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void CompareIsTolerant()
        {
            Assert.True(Compare.EQ(1.0, 1.0004));
            Assert.False(Compare.LT(1.0, 1.0004));
            Assert.True(Compare.LE(1.0004, 1.0));
            Assert.True(Compare.GT(1.01, 1.0));
            Assert.True(Compare.ZR(-0.0002) && Compare.NZ(0.01));
            Assert.True(Compare.IE(10.0004, 0, 10) && !Compare.IE(10.01, 0, 10));
            var a = new Point(1, 0, 0);
            var b = new Point(2, 0, 0);
            Compare.Swap(ref a.X, ref b.X);
            Assert.Equal(2, a.X);
        }

        [Fact]
        public void SegmentsCrossOverlapOrMiss()
        {
            var points = new List<Point> { new Point(9, 9, 9) };
            Assert.True(Intersect.IntersectLineSegmentToLineSegment2D(new LineSegment(new Point(0, 0), new Point(10, 10)), new LineSegment(new Point(0, 10), new Point(10, 0)), ref points, false));
            Assert.Single(points);
            Assert.True(Geo.CompareTwoPoints2D(points[0], new Point(5, 5)));
            Intersect.IntersectLineSegmentToLineSegment2D(new LineSegment(new Point(0, 0), new Point(10, 0)), new LineSegment(new Point(5, 0), new Point(20, 0)), ref points, false);
            Assert.Equal(2, points.Count);
            Assert.False(Intersect.IntersectLineSegmentToLineSegment2D(new LineSegment(new Point(0, 0), new Point(1, 1)), new LineSegment(new Point(0, 10), new Point(10, 0)), ref points, false));
            Assert.True(Intersect.IntersectLineToLineSegment2D(new Tekla.Structures.Geometry3d.Line(new Point(0, 0), new Point(1, 1)), new LineSegment(new Point(0, 10), new Point(10, 0)), ref points));
            Assert.False(Intersect.IntersectLineToLineSegment2D(new Tekla.Structures.Geometry3d.Line(new Point(0, 20), new Point(1, 20)), new LineSegment(new Point(0, 10), new Point(10, 0)), ref points));
            Assert.Empty(points);
        }

        [Fact]
        public void CutLineByPolygonKeepsTheInsidePieces()
        {
            var square = Geo.ConvertPolygonFromListPoint(new List<Point> { new Point(0, 0), new Point(10, 0), new Point(10, 10), new Point(0, 10) });
            var pieces = Geo.CutLineByPolygon2D(new LineSegment(new Point(-5, 5), new Point(15, 5)), square, true);
            Assert.Single(pieces);
            Assert.True(Geo.CompareTwoPoints2D(pieces[0].Point1, new Point(0, 5)) && Geo.CompareTwoPoints2D(pieces[0].Point2, new Point(10, 5)));
            Assert.Single(Geo.CutLineByPolygon2D(new LineSegment(new Point(-5, 0), new Point(15, 0)), square, true));
            Assert.Empty(Geo.CutLineByPolygon2D(new LineSegment(new Point(-5, 0), new Point(15, 0)), square, false));
        }

        [Fact]
        public void SetPlaneMovesItsPointsAndRestoresThePlane()
        {
            var model = new TSM.Model();
            var point = new Point(100, 200, 0);
            var plane = new SetPlane(model);
            plane.AddPoints(point);
            plane.Begin(new Point(100, 0, 0), new Vector(0, 1, 0), new Vector(-1, 0, 0));
            Assert.True(Geo.CompareTwoPoints3D(point, new Point(200, 0, 0)));
            var added = new Point(10, 0, 0);
            plane.AddPoints(added);
            plane.End();
            Assert.True(Geo.CompareTwoPoints3D(point, new Point(100, 200, 0)));
            Assert.True(Geo.CompareTwoPoints3D(added, new Point(100, 10, 0)));
            Assert.True(Geo.CompareTwoPoints3D(model.GetWorkPlaneHandler().GetCurrentTransformationPlane().TransformationMatrixToGlobal.Transform(new Point(1, 2, 3)), new Point(1, 2, 3)));
        }

        [Fact]
        public void PolygonUnionJoinsOverlapsAndKeepsHoles()
        {
            var operation = new PolygonOperation();
            var union = operation.PolygonOperations(Square(0, 0, 10), Square(5, 5, 10), PolygonOperation.PolygonOperationsEnum.Union);
            Assert.Single(union);
            Assert.Equal(8, union[0].contourPolygon.Points.Count);
            Assert.Equal(2, operation.PolygonOperations(Square(0, 0, 10), Square(20, 0, 10), PolygonOperation.PolygonOperationsEnum.Union).Count);
            var framed = operation.PolygonOperations(Square(0, 0, 30), Square(10, 10, 10), PolygonOperation.PolygonOperationsEnum.Difference);
            Assert.Single(framed);
            Assert.Single(framed[0].holePolygons);
            Assert.False(PolygonOperation.GetPolygonOrientation(new List<Point> { new Point(0, 0), new Point(0, 1), new Point(1, 0) }));
            Assert.True(PolygonOperation.GetPolygonOrientation(new List<Point> { new Point(0, 0), new Point(1, 0), new Point(0, 1) }));
        }

        [Fact]
        public void ExactSpacingsFollowTheBars()
        {
            var group = Group(TSM.BaseRebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_TARGET_SPACE, 300);
            cs_net_lib.Model.ConvertToExactSpacingsDistribution(group);
            Assert.Equal(TSM.BaseRebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_SPACINGS, group.SpacingType);
            Assert.Equal(new[] { 250.0, 250.0, 250.0, 250.0 }, group.Spacings.Cast<double>().Select(s => Math.Round(s, 6)));
        }

        [Fact]
        public void MarkComposesItemsAndDrawsTexts()
        {
            var group = Group(TSM.BaseRebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_SPACINGS, 200, 300);
            group.NumberingSeries.Prefix = "B";
            group.NumberingSeries.StartNumber = 7;
            group.Insert();
            var view = new View();
            view.Attributes.Scale = 10;
            view.Insert();
            var drawingGroup = new ReinforcementGroup(view, group.Identifier);
            var mark = new DrawingMark(drawingGroup, "5;;;1;;;15.c/c;;;10.0.0.0;;;7;;;4.2.0.1", "standard", "standard", 2, 5);
            Assert.Equal(2, mark.Count);
            Assert.Equal("3 12 c/c 200 B7", mark[0].ToString());
            Assert.Equal("1", mark[1].ToString());
            Assert.Equal(2 * 25 + 5, mark.TotalSize.Height, 6);
            Assert.Equal(15 * 0.6 * 25, mark.TotalSize.Width, 6);

            var creator = new DrawingMarksCreator(mark, "standard", view, 5);
            creator.AddDrawingMark(new DrawingMark(drawingGroup, "15.Top", "standard", "", 0, 5), DrawingMarksCreator.DrawingMarkPosition.BeforeMainMark);
            Assert.Equal((15 + 1 + 3) * 0.6 * 25, creator.TotalSize.Width, 6);
            creator.Draw(new Tekla.Structures.Drawing.Line(view, new Point(0, 0), new Point(0, 100)), new Point(0, 0), true);
            var texts = ModelFolder.Changes.Where(c => c.StartsWith("inserted Text")).ToList();
            Assert.Equal(7, texts.Count);
            Assert.Contains(texts, t => t.Contains("\"Top\" at=(12.500, 22.500, 0.000)"));
            Assert.Contains(texts, t => t.Contains("\"3\" at=(12.500, 67.500, 0.000)"));
        }

        [Fact]
        public void CodesAndVisibleBars()
        {
            Assert.Equal(15, DrawingMark.AttributeTypes.Text.GetCodeValue());
            Assert.Equal("albl_Number", Drawings.GetTranslationValue(DrawingMark.AttributeTypes.Number));
            var group = Group(TSM.BaseRebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_SPACINGS, 100, 100, 100);
            group.Insert();
            var drawingGroup = new ReinforcementGroup(null, group.Identifier);
            drawingGroup.Attributes.ReinforcementVisibility = ReinforcementBase.ReinforcementVisibilityTypes.First;
            Assert.Equal(new List<int> { 0 }, GetVisibleRebarPositionsFromReinforcementGroup(drawingGroup, new Vector(1, 0, 0)));
            Assert.Equal(new List<int> { 3 }, GetVisibleRebarPositionsFromReinforcementGroup(drawingGroup, new Vector(-1, 0, 0)));
            drawingGroup.Attributes.ReinforcementVisibility = ReinforcementBase.ReinforcementVisibilityTypes.Customized;
            drawingGroup.ReinforcementCustomPosition = 0.6;
            var points = (List<Point>)GetVisibleRebarPositionsFromReinforcementGroup(drawingGroup, new Vector(1, 0, 0));
            Assert.True(Geo.CompareTwoPoints3D(points[0], new Point(200, 0, 0)));
        }

        [Fact]
        public void UnfoldLaysABentBarWithoutRadiiStraight()
        {
            var bar = new TSM.SingleRebar { Size = "16" };
            foreach (var p in new[] { new Point(0, 0, 120), new Point(0, 0, 0), new Point(3000, 0, 0), new Point(3000, 0, 120) })
                bar.Polygon.Points.Add(p);
            bar.Insert();
            LineSegment unfolded = Unfold.RebarSingle(bar, true, new cs_net_lib.Model()).Single();
            // Legs 120 + 3000 + 120 less two 90-degree bends of radius 8 (half the bar): 2 * (16 - 4 pi).
            Assert.Equal(3240 - 2 * (16 - 4 * Math.PI), unfolded.Length(), 2);
        }

        [Fact]
        public void SectionGivesOutlineAndOpening()
        {
            var plate = new TSM.ContourPlate { Profile = { ProfileString = "PL100" } };
            foreach (var p in new[] { new Point(0, 0, 0), new Point(1000, 0, 0), new Point(1000, 500, 0), new Point(0, 500, 0) })
                plate.AddContourPoint(new TSM.ContourPoint(p, null));
            plate.Insert();
            ArrayList loops = Intersect.IntersectAllFaces(plate.GetSolid(), new Point(0, 250, 0), new Point(1, 250, 0), new Point(0, 250, 1));
            Assert.Single(loops);
            var outline = ((ArrayList)loops[0]).Cast<Point>().ToList();
            Assert.Equal(4, outline.Count);
            Assert.True(outline.All(p => Compare.EQ(p.Y, 250)));
            Assert.Equal(1000, outline.Max(p => p.X) - outline.Min(p => p.X), 6);
        }

        static TSM.Polygon Square(double x, double y, double side) =>
            Geo.ConvertPolygonFromListPoint(new List<Point> { new Point(x, y), new Point(x + side, y), new Point(x + side, y + side), new Point(x, y + side) });

        /// <summary>Bars of 1000 along Y, spread along X from 0 to 1000.</summary>
        static TSM.RebarGroup Group(TSM.BaseRebarGroup.RebarGroupSpacingTypeEnum type, params double[] spacings)
        {
            var shape = new TSM.Polygon();
            shape.Points.Add(new Point(0, 0, 0));
            shape.Points.Add(new Point(0, 1000, 0));
            var group = new TSM.RebarGroup { Size = "12", SpacingType = type, StartPoint = new Point(0, 0, 0), EndPoint = new Point(spacings.Length > 1 ? spacings.Sum() : 1000, 0, 0) };
            group.Polygons.Add(shape);
            group.Spacings = new ArrayList(spacings);
            return group;
        }
    }
}
