using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Dialog;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using TeklaStructures;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ChairBars.Tests
{
    /// <summary>
    /// Runs the plug-in the way the host does (message boxes answered from picks.txt), on a model
    /// folder made in each test: slab 1 (0..3000 x 0..2000) with an opening (1200..1800 x 800..1400)
    /// beside slab 2 (3000..5000 x 0..2000), both 200 thick.
    /// </summary>
    public class ChairBarsTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "chairbars-" + Guid.NewGuid().ToString("N"));
        readonly int slab1, slab2;

        public ChairBarsTests()
        {
            Directory.CreateDirectory(folder);
            ModelFolder.Open(folder);
            slab1 = Plate(0, 0, 3000, 2000, "200").Identifier.ID;
            slab2 = Plate(3000, 0, 5000, 2000, "200").Identifier.ID;
            var opening = new BooleanPart { Father = new Model().SelectModelObject(new Identifier(slab1)) };
            opening.SetOperativePart(Plate(1200, 800, 1800, 1400, "300"));
            opening.Insert();
            new Model().CommitChanges();
            ModelFolder.Open(folder);
        }

        public void Dispose()
        {
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        static ContourPlate Plate(double x0, double y0, double x1, double y1, string thickness)
        {
            var plate = new ContourPlate { Name = "SLAB", Profile = { ProfileString = thickness } };
            foreach (var p in new[] { new Point(x0, y0, 0), new Point(x1, y0, 0), new Point(x1, y1, 0), new Point(x0, y1, 0) })
                plate.AddContourPoint(new ContourPoint(p, null));
            plate.Insert();
            return plate;
        }

        static string Dll => typeof(ChairBarsPlugin).Assembly.Location;

        /// <summary>Slabs 1 and 2, "No" to a region, rows along X, no exclusion part, then the given answers.</summary>
        void Picks(params string[] rest)
        {
            var lines = new List<string> { "objects " + slab1 + " " + slab2, "answer no", "points 0 0 0; 1000 0 0", "objects" };
            lines.AddRange(rest.Length == 0 ? new[] { "answer no" } : rest);
            File.WriteAllLines(Path.Combine(folder, "picks.txt"), lines);
            ModelFolder.Open(folder);
        }

        List<SingleRebar> Bars(List<string> lines)
        {
            Assert.Equal("Run returned True", lines.Last());
            ModelFolder.Open(folder);
            return new Model().GetModelObjectSelector().GetAllObjects().Cast<ModelObject>().OfType<SingleRebar>().ToList();
        }

        List<SingleRebar> Run(params string[] values) => Bars(PluginRunner.Run(Dll, "ChairBars", values, false));

        static List<Point> Shape(SingleRebar bar) => bar.Polygon.Points.Cast<Point>().ToList();

        /// <summary>Whether the bar's plan footprint overlaps the rectangle (touching is clear).</summary>
        static bool Overlaps(SingleRebar bar, double x0, double y0, double x1, double y1)
        {
            List<Point> s = Shape(bar);
            return s.Min(p => p.X) < x1 - 0.5 && s.Max(p => p.X) > x0 + 0.5 && s.Min(p => p.Y) < y1 - 0.5 && s.Max(p => p.Y) > y0 + 0.5;
        }

        [Fact]
        public void LaysChairBarsOverBothSlabsAroundTheOpening()
        {
            Picks();
            List<SingleRebar> bars = Run();

            Assert.Equal(57, bars.Count);
            // 200 inside the merged outline; clear of the opening grown by 100; each on the slab it stands on.
            Assert.All(bars, b => Assert.InRange(Shape(b).Min(p => p.X), 200 - 0.001, 4800));
            Assert.Equal(4800, bars.Max(b => Shape(b).Max(p => p.X)), 3);
            Assert.DoesNotContain(bars, b => Overlaps(b, 1100, 700, 1900, 1500));
            Assert.All(bars.Where(b => Shape(b).Min(p => p.X) > 3000), b => Assert.Equal(slab2, b.Father.Identifier.ID));
            SingleRebar first = bars[0];
            Assert.Equal(slab1, first.Father.Identifier.ID);
            Assert.Equal(new[] { "CHAIR_BAR", "12", "Fe250" }, new[] { first.Name, first.Size, first.Grade });
            // Feet 50 + 6 above the slab bottom (-100), top 88 higher.
            Assert.Equal(new[] { -44.0, -44, 44, 44, -44, -44 }, Shape(first).Select(p => Math.Round(p.Z, 3)).ToArray());
            // Bars beside the opening are moved up to its edge, and extra bars fill the gaps they leave.
            Assert.Contains(bars, b => Math.Abs(Shape(b).Max(p => p.X) - 1100) < 0.001);
            Assert.Contains(bars, b => Math.Abs(Shape(b).Min(p => p.X) - 1900) < 0.001);
        }

        [Fact]
        public void APickedRegionBoundsTheBarsAndNoRegionUsesTheSlabs()
        {
            File.WriteAllLines(Path.Combine(folder, "picks.txt"), new[] { "objects " + slab1 + " " + slab2, "answer yes",
                "points 3000 0 0; 5000 0 0; 5000 2000 0; 3000 2000 0", "points 0 0 0; 1000 0 0", "objects", "answer no" });
            ModelFolder.Open(folder);
            List<SingleRebar> bars = Run();

            Assert.NotEmpty(bars);
            Assert.All(bars, b => Assert.InRange(Shape(b).Min(p => p.X), 3200 - 0.001, 4800));
            Assert.All(bars, b => Assert.InRange(Shape(b).Max(p => p.X), 3200, 4800 + 0.001));
        }

        [Fact]
        public void ExclusionPolygonsAndPartsAreLeftFree()
        {
            var beam = new Beam(new Point(4000, -500, 0), new Point(4000, 2500, 0)) { Profile = { ProfileString = "BL200*200" } };
            beam.Insert();
            new Model().CommitChanges();
            File.WriteAllLines(Path.Combine(folder, "picks.txt"), new[] { "objects " + slab1 + " " + slab2, "answer no",
                "points 0 0 0; 1000 0 0", "objects " + beam.Identifier.ID, "answer yes", "points 2200 0 0; 2800 0 0; 2800 2000 0; 2200 2000 0",
                "answer no" });
            ModelFolder.Open(folder);
            List<SingleRebar> bars = Run();

            Assert.NotEmpty(bars);
            Assert.DoesNotContain(bars, b => Overlaps(b, 2200, 0, 2800, 2000));
            // The beam's 200 wide section, grown by the opening offset; the bars beside both move up to them.
            Assert.DoesNotContain(bars, b => Overlaps(b, 3800, 0, 4200, 2000));
            Assert.Equal(new[] { 2200.0, 2800, 3800, 4200 }, new[] { 2200.0, 2800, 3800, 4200 }
                .Where(x => bars.Any(b => Math.Abs(Shape(b).Min(p => p.X) - x) < 0.001 || Math.Abs(Shape(b).Max(p => p.X) - x) < 0.001)));
        }

        [Fact]
        public void ALineCutShortensTheSlabOutline()
        {
            var cut = new CutPlane { Father = new Model().SelectModelObject(new Identifier(slab2)) };
            cut.Plane.Origin = new Point(4500, 0, 0);
            cut.Plane.AxisX = new Vector(0, 1, 0);
            cut.Plane.AxisY = new Vector(0, 0, 1);
            cut.Insert();
            new Model().CommitChanges();
            Picks();
            List<SingleRebar> bars = Run();

            Assert.Equal(4300, bars.Max(b => Shape(b).Max(p => p.X)), 3);
        }

        [Fact]
        public void ARunThatFailsSaysSoAndReportsFalse()
        {
            var beam = new Beam(new Point(0, -500, 0), new Point(0, 2500, 0)) { Profile = { ProfileString = "HEA300" } };
            beam.Insert();
            new Model().CommitChanges();
            File.WriteAllLines(Path.Combine(folder, "picks.txt"), new[] { "objects " + beam.Identifier.ID + " " + slab1 + " " + slab2, "answer no",
                "points 0 0 0; 1000 0 0", "objects", "answer no" });
            ModelFolder.Open(folder);
            TextWriter console = Console.Out;
            var shown = new StringWriter();
            Console.SetOut(shown);
            List<string> lines;
            try { lines = PluginRunner.Run(Dll, "ChairBars", new string[0], false); }
            finally { Console.SetOut(console); }

            // The first pick is no slab, so no bars can be laid: the run says why and fails.
            Assert.Equal("Run returned False", lines.Last());
            Assert.Contains("prompt: ", shown.ToString());
        }

        /// <summary>Shape 0 (C) has feet both ways, Length each; shape 1 (S) both one way; shape 2 (N) slopes its legs.</summary>
        [Theory]
        [InlineData(0, 388, 138)]
        [InlineData(1, 194, 138)]
        [InlineData(2, 188, 150)]
        public void EachShapeHasItsFootprint(int shape, double length, double width)
        {
            Picks();
            List<SingleRebar> bars = Run("ChairBarShape=" + shape);

            List<Point> s = Shape(bars[0]);
            Assert.Equal(6, s.Count);
            Assert.Equal(length, s.Max(p => p.X) - s.Min(p => p.X), 3);
            Assert.Equal(width, s.Max(p => p.Y) - s.Min(p => p.Y), 3);
            // The footprint leaves out the half diameter by which shape 2's free ends reach out.
            Assert.DoesNotContain(bars, b => Overlaps(b, 1106, 706, 1894, 1494));
        }

        /// <summary>Shows the dialog through the host; act runs on the open form.</summary>
        List<string> WithDialog(Action<PluginFormBase> act)
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<PluginFormBase>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            timer.Start();
            return PluginRunner.Run(Dll, "ChairBars", new string[0], true);
        }

        static Control Find(Control form, string name) => form.Controls.Find(name, true).Single();

        [Fact]
        public void DialogOkRunsWithTheTypedValues()
        {
            Picks();
            Directory.CreateDirectory(Path.Combine(folder, "attributes"));
            File.WriteAllLines(Path.Combine(folder, "attributes", "ChairBars.standard"), new[] { "ChairBarShape=0", "XSpacing=200" });
            List<SingleRebar> bars = Bars(WithDialog(form =>
            {
                Find(form, "rebarPrefixText").Text = "CX";
                Find(form, "xSpacingText").Text = "400";
                ((Button)Find(form, "OK")).PerformClick();
            }));

            Assert.Equal("CX", bars[0].NumberingSeries.Prefix);
            Assert.Equal(902, bars[1].Polygon.Points.Cast<Point>().Min(p => p.X), 3);
        }

        [Fact]
        public void DialogGetAndModifyRunTheSelectedRunAgainOnItsInput()
        {
            Picks();
            List<int> old = Run("XSpacing=200").Select(b => b.Identifier.ID).ToList();
            Component run = new Model().GetModelObjectSelector().GetAllObjects().Cast<ModelObject>().OfType<Component>().Single();
            File.WriteAllText(Path.Combine(folder, "selection.txt"), run.Identifier.ID.ToString());
            File.WriteAllText(Path.Combine(folder, "picks.txt"), "");
            string got = null;
            List<SingleRebar> bars = Bars(WithDialog(form =>
            {
                ((Button)Find(form, "Get")).PerformClick();
                got = Find(form, "xSpacingText").Text;
                Find(form, "xSpacingText").Text = "400";
                ((CheckBox)Find(form, "xSpacingCheck")).Checked = true;
                ((Button)Find(form, "Modify")).PerformClick();
                form.Close();
            }));

            Assert.Equal("200", got);
            Assert.Equal(902, bars[1].Polygon.Points.Cast<Point>().Min(p => p.X), 3);
            Assert.Empty(bars.Select(b => b.Identifier.ID).Intersect(old));
            Assert.Single(new Model().GetModelObjectSelector().GetAllObjects().Cast<ModelObject>().OfType<Component>());
        }
    }
}
