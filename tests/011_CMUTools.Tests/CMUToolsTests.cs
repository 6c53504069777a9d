using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Dialog;
using Tekla.Structures.Model;
using TeklaStructures;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CMUTools.Tests
{
    /// <summary>Runs the three plug-ins the way the host does, on a model folder made in each test.</summary>
    public class CMUToolsTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "cmu-" + Guid.NewGuid().ToString("N"));

        public CMUToolsTests()
        {
            Directory.CreateDirectory(folder);
            ModelFolder.Open(folder);
        }

        public void Dispose()
        {
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        static string Dll => typeof(CMUTools.CMU.CmuBlockPlugin).Assembly.Location;

        List<string> Run(string plugin, string picks, params string[] values)
        {
            File.WriteAllText(Path.Combine(folder, "picks.txt"), picks + Environment.NewLine);
            ModelFolder.Open(folder);
            List<string> lines = PluginRunner.Run(Dll, plugin, values, false);
            ModelFolder.Open(folder);
            return lines;
        }

        static List<T> All<T>() where T : ModelObject =>
            new Model().GetModelObjectSelector().GetAllObjects().Cast<ModelObject>().OfType<T>().ToList();

        static double Uda(ModelObject o, string name)
        {
            double v = 0;
            o.GetUserProperty(name, ref v);
            return v;
        }

        const string WallLine = "points 0 0 0; 2000 0 0";
        static readonly string[] Wall = { "WallHeight=1000", "GroutDim=10", "AltRowOffset=200" };

        [Fact]
        public void BlockIsABeamUpFromThePickWithItsSizesInTheUdas()
        {
            Assert.Equal("Run returned True", Run("CMU", "points 100 0 0; 500 0 0").Last());
            Beam block = All<Beam>().Single();
            Assert.Equal(193.675, block.StartPoint.Z - block.EndPoint.Z, 3);
            Assert.Equal(100, block.StartPoint.X, 3);
            Assert.Equal(193.675, Uda(block, "CMU_HEIGHT"), 3);
            Assert.Equal(193.675, Uda(block, "CMU_WIDTH"), 3);
            Assert.Equal(396.875, Uda(block, "CMU_LENGTH"), 3);
            Assert.Equal(block.Identifier.ID, All<CustomPart>().Single().GetChildren().Cast<ModelObject>().Single().Identifier.ID);
        }

        [Fact]
        public void ItemIsTheShapeFromTheFirstPickTowardsTheSecond()
        {
            Run("CMU", "points 0 0 0; 0 1000 0", "TypeSwitch=1");
            Assert.Empty(All<Beam>());
            Brep item = All<Brep>().Single();
            Assert.Equal("Concrete_Default", item.Profile.ProfileString);
            Assert.Equal(1000, item.EndPoint.Y, 3);
            Assert.Equal(396.875, Uda(item, "CMU_LENGTH"), 3);
            Assert.Equal(193.675, Uda(item, "CMU_HEIGHT"), 3);
        }

        [Fact]
        public void WallLaysFourRowsOfFourBlocksOnAGroutBedAndOwnsThem()
        {
            Run("CMUWall", WallLine, Wall);
            List<Beam> blocks = All<Beam>();
            Assert.Equal(16, blocks.Count);
            // Rows step by block height and grout; the first row sits on one grout joint.
            Assert.Equal(new[] { 10, 213.675, 417.35, 621.025 }, blocks.Select(b => Math.Round(b.StartPoint.Z, 3)).Distinct().OrderBy(z => z));
            Assert.Equal(16, All<CustomPart>().Single().GetChildren().GetSize());
        }

        [Theory]
        [InlineData(0, new[] { 213.675, 621.025 })]
        [InlineData(1, new[] { 10, 417.35 })]
        public void AlternateRowsAreShiftedByTheOffsetAndOneJoint(int option, double[] shiftedRows)
        {
            Run("CMUWall", WallLine, Wall.Concat(new[] { "AltRowOption=" + option }).ToArray());
            var shifted = All<Beam>().Where(b => Math.Abs(b.StartPoint.X - 210) < 1e-6).Select(b => Math.Round(b.StartPoint.Z, 3)).OrderBy(z => z);
            Assert.Equal(shiftedRows, shifted);
        }

        [Theory]
        [InlineData(1, 2, 0)]
        [InlineData(2, 0, 2)]
        [InlineData(3, 2, 2)]
        public void EndClosuresAddHalfBlocksAtTheChosenEnds(int closure, int atStart, int atEnd)
        {
            Run("CMUWall", WallLine, Wall.Concat(new[] { "EndClosureOpt=" + closure }).ToArray());
            List<Beam> halves = All<Beam>().Where(b => b.Profile.ProfileString == "CMU1/2_8").ToList();
            Assert.Equal(atStart, halves.Count(h => h.StartPoint.X < 500));
            Assert.Equal(atEnd, halves.Count(h => h.StartPoint.X > 1500));
        }

        [Fact]
        public void EndClosureOnRowsOfOneBlockRunsWithoutAnError()
        {
            // an error shows in a message box: close it
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Close());
            timer.Start();
            List<string> lines = Run("CMUWall", "points 0 0 0; 600 0 0", Wall.Concat(new[] { "EndClosureOpt=2" }).ToArray());
            timer.Stop();
            Assert.Equal("Run returned True", lines.Last());
        }

        [Fact]
        public void WallItemsAreShapesAlongTheRows()
        {
            Run("CMUWall", WallLine, Wall.Concat(new[] { "TypeSwitch=1" }).ToArray());
            List<Brep> items = All<Brep>();
            Assert.Equal(16, items.Count);
            Assert.All(items, i => Assert.Equal(396.875, i.EndPoint.X - i.StartPoint.X, 3));
        }

        int BuildWall()
        {
            Run("CMUWall", WallLine, Wall);
            return All<CustomPart>().Single().Identifier.ID;
        }

        [Fact]
        public void OpeningDeletesTheBlocksInsideAndCutsThoseAcrossItsEdge()
        {
            int wall = BuildWall();
            List<string> lines = Run("CMUWallOpening", "object " + wall + Environment.NewLine + "point 600 -300 200",
                "OpeningHeight=900", "OpeningWidth=800", "RectHeight=700");
            Assert.Equal(3, lines.Count(l => l.StartsWith("deleted Beam")));
            Assert.Equal(9, lines.Count(l => l.StartsWith("inserted BooleanPart")));
            Assert.Empty(All<ContourPlate>());
            // A cut block keeps the part outside the opening: a block of the bottom row ends at the opening's sill.
            Beam cut = All<Beam>().First(b => All<BooleanPart>().Any(c => c.Father?.Identifier.ID == b.Identifier.ID) && Math.Abs(b.StartPoint.Z - 10) < 1e-6);
            Assert.True(cut.GetSolid().MaximumPoint.Z <= 203.675 + 1e-6);
        }

        [Fact]
        public void OpeningWithinOneBlockOnlyCutsIt()
        {
            int wall = BuildWall();
            List<string> lines = Run("CMUWallOpening", "object " + wall + Environment.NewLine + "point 850 0 250",
                "OpeningHeight=100", "OpeningWidth=100", "RectHeight=80");
            Assert.DoesNotContain(lines, l => l.StartsWith("deleted Beam"));
            Assert.Single(lines, l => l.StartsWith("inserted BooleanPart"));
        }

        [Fact]
        public void OpeningWithTheWallPickCancelledMakesNothing()
        {
            BuildWall();
            List<string> lines = Run("CMUWallOpening", "");
            Assert.Equal(new[] { "Run returned False" }, lines);
            Assert.Equal(16, All<Beam>().Count);
        }

        /// <summary>Shows a plug-in's dialog through the host; act runs on the open form.</summary>
        List<string> WithDialog(string plugin, string picks, Action<PluginFormBase> act)
        {
            File.WriteAllText(Path.Combine(folder, "picks.txt"), picks + Environment.NewLine);
            ModelFolder.Open(folder);
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<PluginFormBase>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            timer.Start();
            List<string> lines = PluginRunner.Run(Dll, plugin, new string[0], true);
            ModelFolder.Open(folder);
            return lines;
        }

        static void Set(Control form, string name, string text) => form.Controls.Find(name, true).Single().Text = text;
        static void Click(Control form, string button) => ((Button)form.Controls.Find(button, true).Single()).PerformClick();

        [Fact]
        public void WallDialogOkRunsThePlugInWithTheTypedValues()
        {
            List<string> lines = WithDialog("CMUWall", WallLine, form =>
            {
                Set(form, "tb_WallHeight", "420");
                Set(form, "tb_GroutDim", "10");
                Click(form, "OK");
            });
            Assert.Equal("Run returned True", lines.Last());
            Assert.Equal(2 * 4, All<Beam>().Count);
        }

        [Fact]
        public void WallDialogModifyRebuildsTheSelectedWallWithTheEnabledValues()
        {
            int wall = BuildWall();
            File.WriteAllText(Path.Combine(folder, "selection.txt"), wall.ToString());
            WithDialog("CMUWall", "", form =>
            {
                Click(form, "Get");
                Assert.Equal("1000", form.Controls.Find("tb_WallHeight", true).Single().Text);
                Set(form, "tb_WallHeight", "210");
                Click(form, "Modify");
                Click(form, "Cancel");
            });
            Assert.Equal(4, All<Beam>().Count);
            Assert.Equal(4, All<CustomPart>().Single().GetChildren().GetSize());
        }
    }
}
