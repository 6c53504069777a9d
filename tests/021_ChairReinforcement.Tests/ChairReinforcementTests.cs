using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using TeklaStructures;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ChairReinforcement.Tests
{
    /// <summary>Runs the plug-in the way the host does, on a model folder made in each test.</summary>
    public class ChairReinforcementTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "chair-" + Guid.NewGuid().ToString("N"));
        readonly int slab;

        public ChairReinforcementTests()
        {
            Directory.CreateDirectory(folder);
            ModelFolder.Open(folder);
            var plate = new ContourPlate { Name = "SLAB", Profile = { ProfileString = "PLT200" } };
            plate.Position.Depth = Position.DepthEnum.FRONT;
            foreach (var p in new[] { new Point(0, 0, 0), new Point(6000, 0, 0), new Point(6000, 4200, 0), new Point(0, 4200, 0) })
                plate.AddContourPoint(new ContourPoint(p, null));
            plate.Insert();
            slab = plate.Identifier.ID;
            new Model().CommitChanges();
            ModelFolder.Open(folder);
        }

        public void Dispose()
        {
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        void Picks(params string[] lines)
        {
            File.WriteAllLines(Path.Combine(folder, "picks.txt"), lines);
            ModelFolder.Open(folder);
        }

        void Opening(double x1, double y1, double x2, double y2)
        {
            var cutter = new ContourPlate { Profile = { ProfileString = "PLT400" } };
            foreach (var p in new[] { new Point(x1, y1, 100), new Point(x2, y1, 100), new Point(x2, y2, 100), new Point(x1, y2, 100) })
                cutter.AddContourPoint(new ContourPoint(p, null));
            var opening = new BooleanPart { Father = new ContourPlate { Identifier = new Identifier(slab) } };
            opening.SetOperativePart(cutter);
            opening.Insert();
            new Model().CommitChanges();
        }

        static string Dll => typeof(Chair_Reinforcement.Chair_Reinforcement).Assembly.Location;

        List<RebarGroup> Run(params string[] values)
        {
            PluginRunner.Run(Dll, "ChairReinforcement", values, false);
            ModelFolder.Open(folder);
            var groups = new List<RebarGroup>();
            foreach (ModelObject o in new Model().GetModelObjectSelector().GetAllObjects())
                if (o is RebarGroup g) groups.Add(g);
            return groups;
        }

        [Fact]
        public void PlacesRowsOfChairsAcrossTheSlabAndSavesThem()
        {
            Picks("object " + slab, "points 0 0 0; 1000 0 0");
            List<RebarGroup> groups = Run();

            // 4200 wide, offset1 500, L1 1000: rows at 500, 1500, 2500 and 3500.
            Assert.Equal(new[] { 500.0, 1500, 2500, 3500 }, groups.Select(g => g.StartPoint.Y - 75).ToArray());
            RebarGroup first = groups[0];
            Assert.Equal(slab, first.Father.Identifier.ID);
            Assert.Equal("12", first.Size);
            Assert.Equal(340, first.StartPoint.X, 3);
            Assert.Equal(5500, first.EndPoint.X, 3);
            Assert.Equal(56, first.StartPoint.Z, 3);
            var shape = ((Polygon)first.Polygons[0]).Points.Cast<Point>().ToList();
            Assert.Equal(6, shape.Count);
            Assert.Equal(356, shape[2].Z, 3);
            Assert.Equal(BaseRebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_LAST, first.ExcludeType);
            Assert.Contains("RebarGroup", File.ReadAllText(Path.Combine(folder, "model.json")));
        }

        [Fact]
        public void ByPolygonTheRowsStayInsideThePolygonAndTheTemporaryPlateIsRemoved()
        {
            Picks("object " + slab, "points 1000 1000 0; 4000 1000 0; 4000 3200 0; 1000 3200 0", "points 0 0 0; 1000 0 0");
            List<RebarGroup> groups = Run("Area=1");

            Assert.Equal(new[] { 1500.0, 2500 }, groups.Select(g => g.StartPoint.Y - 75).ToArray());
            Assert.All(groups, g => Assert.Equal(1340, g.StartPoint.X, 3));
            Assert.All(groups, g => Assert.Equal(3500, g.EndPoint.X, 3));
            Assert.Single(new Model().GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.CONTOURPLATE).Cast<object>());
        }

        [Fact]
        public void AFailedRunSaysWhyReportsFalseAndCleansUp()
        {
            Picks("object " + slab, "points 1000 1000 0; 4000 1000 0; 4000 3200 0; 1000 3200 0", "points 0 0 0; 1000 0 0");
            TextWriter console = Console.Out;
            var shown = new StringWriter();
            Console.SetOut(shown);
            List<string> lines;
            try { lines = PluginRunner.Run(Dll, "ChairReinforcement", new[] { "Area=1", "rebarSize=T12" }, false); }
            finally { Console.SetOut(console); }

            // The size is no number: the error is shown, the temporary plate removed and the work plane put back.
            Assert.Equal("Run returned False", lines.Last());
            Assert.Contains("prompt: ", shown.ToString());
            Assert.Equal(0, new Model().GetWorkPlaneHandler().GetCurrentTransformationPlane().TransformationMatrixToGlobal.Transform(new Point()).Z, 3);
            ModelFolder.Open(folder);
            Assert.Single(new Model().GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.CONTOURPLATE).Cast<object>());
        }

        [Fact]
        public void AnOpeningSplitsTheRowsAndIsNotCopiedAgain()
        {
            Opening(2000, 0, 3000, 4200);
            Picks("object " + slab, "points 0 0 0; 1000 0 0");

            List<RebarGroup> groups = Run();

            Assert.Equal(8, groups.Count);
            Assert.Equal(new[] { 1500.0, 5500 }, groups.Where(g => g.StartPoint.Y < 1000).Select(g => g.EndPoint.X).ToArray());
            Assert.Single(new Model().GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.BOOLEANPART).Cast<object>());
        }

        [Fact]
        public void ARowThatMissesTheSlabSkipsOnlyThatRow()
        {
            Opening(-500, 1000, 6500, 2000);
            Picks("object " + slab, "points 0 0 0; 1000 0 0");

            // The opening spans the whole width, so the row at 1500 misses; 2500 and 3500 still get chairs.
            Assert.Equal(new[] { 500.0, 2500, 3500 }, Run().Select(g => g.StartPoint.Y - 75).ToArray());
        }

        [Theory]
        [InlineData(0, 500.0, 340.0)]
        [InlineData(1, 500.0, 340.0)]
        public void PartAndGlobalCoordinateSystemsNeedNoDirectionPicks(int coordSys, double firstRowY, double firstX)
        {
            Picks("object " + slab);
            List<RebarGroup> groups = Run("CoordSys=" + coordSys);

            Assert.Equal(4, groups.Count);
            Assert.Equal(firstRowY, groups[0].StartPoint.Y - 75, 3);
            Assert.Equal(firstX, groups[0].StartPoint.X, 3);
        }

        [Fact]
        public void UserDirectionAlongYTurnsTheRows()
        {
            Picks("object " + slab, "points 0 0 0; 0 1000 0");
            List<RebarGroup> groups = Run();

            // Rows now run along global Y and step along -X: 6000 wide gives 6 rows.
            Assert.Equal(6, groups.Count);
            Assert.All(groups, g => Assert.Equal(g.StartPoint.X, g.EndPoint.X, 3));
        }

        [Fact]
        public void APickThatIsNotAContourPlateCreatesNothing()
        {
            var beam = new Beam(new Point(0, 0, 0), new Point(3000, 0, 0)) { Profile = { ProfileString = "HEA300" } };
            beam.Insert();
            new Model().CommitChanges();
            Picks("object " + beam.Identifier.ID, "points 0 0 0; 1000 0 0");

            Assert.Empty(Run());
        }
    }
}
