using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Drawing;
using TeklaStructures;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RebarPulloutPictureAndMarking.Tests
{
    /// <summary>
    /// Runs the drawing plug-in the way the host does, on a copy of the example: a plan view of a
    /// slab whose top U-bar (legs 120 down, 3000 long, size 16) is selected, the point picked at
    /// (2000, 1600) in the view.
    /// </summary>
    public class RebarPulloutPictureAndMarkingTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "pullout-" + Guid.NewGuid().ToString("N"));

        public RebarPulloutPictureAndMarkingTests()
        {
            string example = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(example, "019_RebarPulloutPictureAndMarking"))) example = Path.GetDirectoryName(example);
            example = Path.Combine(example, "019_RebarPulloutPictureAndMarking", "example");
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(example)) File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            ModelFolder.Open(folder);
        }

        public void Dispose()
        {
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        static string Dll => typeof(StructuresData).Assembly.Location;

        /// <summary>One run from the first pick on (the model keeps what earlier runs drew).</summary>
        List<string> Run(params string[] values)
        {
            ModelFolder.Open(folder);
            return PluginRunner.Run(Dll, "RebarPulloutPictureAndMarking", values, false);
        }

        static List<string> Of(List<string> lines, string kind) => lines.Where(l => l.StartsWith("inserted " + kind + " ")).ToList();

        [Fact]
        public void PictureIsTheBarLaidFlatAtThePickedPoint()
        {
            List<string> lines = Run();
            Assert.Equal("Run returned True", lines.Last());
            List<string> drawn = Of(lines, "Line");
            Assert.Equal(3, drawn.Count);
            Assert.Contains("from=(500.000, 1720.000, 0.000) to=(500.000, 1600.000, 0.000)", drawn[0]);
            Assert.Contains("from=(500.000, 1600.000, 0.000) to=(3500.000, 1600.000, 0.000)", drawn[1]);
            Assert.Contains("from=(3500.000, 1600.000, 0.000) to=(3500.000, 1720.000, 0.000)", drawn[2]);
            Assert.Empty(Of(lines, "Arc"));
        }

        [Fact]
        public void DirectionBottomTurnsTheBendsDown()
        {
            List<string> drawn = Of(Run("directionMiddle=1"), "Line");
            Assert.Contains("from=(500.000, 1480.000, 0.000) to=(500.000, 1600.000, 0.000)", drawn[0]);
        }

        [Fact]
        public void OutlineWithBendsGivesTwoLinesCapsAndArcs()
        {
            List<string> lines = Run("Representation=2", "ShapeType=1");
            // Actual diameter 18: the outlines lie 9 off the axis; each bend has arcs of radius 40 and 58.
            Assert.Equal(8, Of(lines, "Line").Count);
            Assert.Contains(Of(lines, "Line"), l => l.Contains("from=(540.000, 1591.000, 0.000) to=(3460.000, 1591.000, 0.000)"));
            List<string> arcs = Of(lines, "Arc");
            Assert.Equal(4, arcs.Count);
            Assert.Equal(2, arcs.Count(a => a.Contains("radius=58 ")));
            // Each bend is a fillet: its two arcs (58 outside, 40 inside) turn about one centre inside the bend.
            Assert.All(arcs.Take(2), a => Assert.Matches(@"centre=\(548\.\d+, 1648\.\d+", a));
        }

        [Fact]
        public void MarkWritesItsItemsAboveTheBar()
        {
            List<string> texts = Of(Run("mark1Items=5;;;1;;;4", "createMark2=1", "bMark1=20"), "Text");
            Assert.Equal(new[] { "\"1\"", "\"16\"", "\"3240\"" }, texts.Select(t => t.Split(' ')[4]));
            // The text row's bottom is 20 above the bar (font 2.5 at 1:20 is 50 high).
            Assert.Contains("at=(515.000, 1645.000, 0.000)", texts[0]);
            Assert.Single(Of(Run("mark1Items=5", "createMark2=1", "bMark1=20"), "Line"), l => l.Contains("to=(500.000, 1620.000"));
        }

        [Fact]
        public void MarkDrawsItsSymbolInPlaceInItsTextStandard()
        {
            Directory.CreateDirectory(Path.Combine(folder, "attributes"));
            File.WriteAllLines(Path.Combine(folder, "attributes", "big.drtxt"), new[] { "Font.Height=3.5", "Font.Color=Blue" });
            List<string> lines = Run("mark1Items=5;;;17.xsteel.3;;;1", "createMark2=1", "textMark1=big");
            // At 1:20 the standard's 3.5 is 70 high: "1" 42 wide, a space of 42, the symbol 70 square, a space, "16".
            Assert.Contains("xsteel#3 at=(619.000, 1635.000, 0.000) height=3.5 Blue", Of(lines, "Symbol").Single());
            Assert.Equal(new[] { "\"1\" at=(521.000,", "\"16\" at=(738.000," }, Of(lines, "Text").Select(t => string.Join(" ", t.Split(' ').Skip(4).Take(2))));
            Assert.All(Of(lines, "Text"), t => Assert.Contains("font=Arial 3.5 Blue", t));
        }

        [Fact]
        public void SegmentLengthsMarkEachLegOnceInTheirUnits()
        {
            List<string> marks = Of(Run("SegLocation=1", "SegCreateType=2"), "Mark");
            Assert.Equal(2, marks.Count); // the two equal 120 legs are marked once
            Assert.Contains(marks, m => m.Contains("\"120\""));
            Assert.Contains(marks, m => m.Contains("\"3000\""));
            marks = Of(Run("SegLocation=1", "SegCreateType=2", "SegUnits=3", "SegFormat=4"), "Mark");
            Assert.Contains(marks, m => m.Contains("\"3.00\""));
            marks = Of(Run("SegLocation=1", "SegCreateType=0", "SegUnits=5", "SegFormat=7", "SegPrecision=1"), "Mark");
            Assert.Equal("\"118\"\"", marks.Single().Split(' ')[5]);
        }

        [Fact]
        public void ThreeEqualLegsAreMarkedOnce()
        {
            string model = Path.Combine(folder, "model.json");
            string end = "{ \"$type\": \"Geometry3d.Point\", \"X\": 3500, \"Y\": 1000, \"Z\": 40 }";
            File.WriteAllText(model, File.ReadAllText(model).Replace(end, end + ", { \"$type\": \"Geometry3d.Point\", \"X\": 3620, \"Y\": 1000, \"Z\": 40 }, { \"$type\": \"Geometry3d.Point\", \"X\": 3620, \"Y\": 1000, \"Z\": 160 }")
                .Replace("[ 40.0, 40.0 ]", "[ 40.0, 40.0, 40.0, 40.0 ]"));
            List<string> lines = Run("SegLocation=1", "SegCreateType=2");
            Assert.Equal("Run returned True", lines.Last());
            Assert.Equal(2, Of(lines, "Mark").Count(m => m.Contains("\"120\""))); // the three upright legs once, and the flat one
        }

        [Fact]
        public void PositionsFileIsRewrittenWhenItExists()
        {
            string local = Path.Combine(folder, "Local");
            string file = Path.Combine(local, "Program", "RebarPulloutPictureAndMarking", "1.0.0.0", "RebarPulloutPictureAndMarking.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "");
            string old = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", local);
            try { Run(); }
            finally { Environment.SetEnvironmentVariable("XDG_DATA_HOME", old); }
            string[] written = File.ReadAllLines(file);
            Assert.Equal(new[] { "version: 1", "bounding_vectors" }, written.Take(2));
            Assert.Equal(new[] { "rebar_points", "500", "1720", "500", "1600", "3500", "1600", "3500", "1720" }, written.Skip(6));
        }

        [Fact]
        public void NoSelectedBarInterruptsThePick()
        {
            File.WriteAllText(Path.Combine(folder, "selection.txt"), "");
            ModelFolder.Open(folder);
            Assert.ThrowsAny<Exception>(() => Run());
            Assert.DoesNotContain(ModelFolder.Changes, c => c.StartsWith("inserted Line"));
        }

        [Fact]
        public void TheDialogShowsItsLabelsBoxesAndButtonsWithinItsWidth()
        {
            File.WriteAllText(Path.Combine(folder, "options.txt"), "XSDATADIR=" + AppContext.BaseDirectory);
            ModelFolder.Open(folder);
            using (var form = new RebarPulloutPictureAndMarkingForm())
            {
                form.Show();
                Application.DoEvents();
                TableLayoutPanel table = form.Controls.OfType<TableLayoutPanel>().Single();
                Assert.Contains(table.Controls.OfType<Label>(), l => l.Text.StartsWith("Line type (0 solid"));
                Assert.All(table.Controls.Cast<Control>(), c => Assert.True(c.Right <= table.ClientSize.Width, c.Name + c.Text + " ends at " + c.Right));
            }
        }

        [Fact]
        public void SubDialogsGiveTheirItems()
        {
            File.WriteAllText(Path.Combine(folder, "arrows.sym"), "");
            var form = new RebarPulloutPictureAndMarkingForm();
            var symbol = new SymbolDialog(form, form.Localization);
            Assert.Equal("arrows.0", symbol.GetText());
            symbol.SetText("arrows.12");
            Assert.Equal("arrows.12", symbol.GetText());
            var user = new UserDefinedDialog(form, form.Localization);
            user.SetText("USER_FIELD_1");
            Assert.Equal("USER_FIELD_1", user.GetText());
        }
    }
}
