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

namespace ReinforcementStirrups.Tests
{
    /// <summary>
    /// Runs the plug-ins the way the host does on a copy of the example: a 400x400 column (1), its
    /// main bars 16 at (-150,-150), (150,-150), (150,150), (-150,150) (2-5) and a stirrup group 8 (6).
    /// </summary>
    public class ReinforcementStirrupsTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "stirrups-" + Guid.NewGuid().ToString("N"));

        public ReinforcementStirrupsTests()
        {
            string example = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(example, "006_ReinforcementStirrups"))) example = Path.GetDirectoryName(example);
            example = Path.Combine(example, "006_ReinforcementStirrups", "example");
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(example, "model.json"), Path.Combine(folder, "model.json"));
            ModelFolder.Open(folder);
        }

        public void Dispose()
        {
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        static string Dll => typeof(StirrupsPlacer).Assembly.Location;

        List<string> Run(string plugin, string picks, params string[] values)
        {
            File.WriteAllText(Path.Combine(folder, "picks.txt"), picks + Environment.NewLine);
            ModelFolder.Open(folder);
            List<string> lines = PluginRunner.Run(Dll, plugin, values, false);
            ModelFolder.Open(folder);
            return lines;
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
            timer.Dispose();
            ModelFolder.Open(folder);
            return lines;
        }

        /// <summary>The stirrup group the run added (the example's own is 6).</summary>
        static RebarGroup NewStirrups() => new Model().GetModelObjectSelector().GetAllObjects().Cast<ModelObject>()
            .OfType<RebarGroup>().Single(g => g.Identifier.ID != 6);

        static List<Point> Shape(RebarGroup group) => ((Polygon)group.Polygons[0]).Points.Cast<Point>().ToList();

        static List<double> OnPlaneOffsets(RebarGroup group) => group.OnPlaneOffsets.Cast<object>().Select(Convert.ToDouble).ToList();

        const string FourBars = "object 2\nobject 3\nobject 4\nobject 5\nobjects 6";
        const string TwoBars = "object 2\nobject 3\nobjects 6";

        [Fact]
        public void FourBarStirrupsFollowTheBarsAndTheExistingGroup()
        {
            List<string> lines = Run("StirrupsAroudFourBars", FourBars, "StirrupSize=10", "StirrupGrade=Fe250");
            Assert.Equal("Run returned True", lines.Last());
            RebarGroup stirrups = NewStirrups();
            Assert.Equal(new[] { "10", "Fe250" }, new[] { stirrups.Size, stirrups.Grade });
            Assert.Equal(new Point(-150, -150, 50), Shape(stirrups)[0]);
            Assert.Equal(5, Shape(stirrups).Count);
            // the existing group's ends and spacing, moved up by (10 + 8) / 2 + 8
            Assert.Equal(new Point(-162, -162, 67), stirrups.StartPoint);
            Assert.Equal(new Point(-162, -162, 2967), stirrups.EndPoint);
            Assert.Equal(150.0, Convert.ToDouble(stirrups.Spacings[0]));
        }

        [Theory]
        [InlineData("objects 2 3", "StirrupsAroudTwoBars")]
        [InlineData("objects 2 3 4", "StirrupsAroudThreeBars")]
        [InlineData("objects 2 3 4 5", "StirrupsAroudFourBars")]
        public void PlacerInsertsThePlugInOfTheBarCountWhichPlacesTheStirrups(string bars, string plugin)
        {
            List<string> lines = WithDialog("PlaceStirrupsPlugin", bars + "\nobjects 6", form => { });
            Assert.StartsWith("inserted Component 7 name=" + plugin + " number=-100000", lines[0]);
            Assert.NotNull(NewStirrups());
        }

        [Fact]
        public void FourBarDialogOkRunsThePlugInWithTheTypedValues()
        {
            List<string> lines = WithDialog("StirrupsAroudFourBars", FourBars, form =>
            {
                form.Controls.Find("sizeText", true).Single().Text = "12";
                ((Button)form.Controls.Find("OK", true).Single()).PerformClick();
            });
            Assert.Equal("Run returned True", lines.Last());
            Assert.Equal("12", NewStirrups().Size);
        }

        [Fact]
        public void FourBarDialogOkLeftUntouchedRunsAsTheCommandLineDoes()
        {
            Run("StirrupsAroudFourBars", FourBars);
            RebarGroup typed = NewStirrups();
            typed.Delete();
            new Model().CommitChanges();

            WithDialog("StirrupsAroudFourBars", FourBars, form => ((Button)form.Controls.Find("OK", true).Single()).PerformClick());

            RebarGroup shown = NewStirrups();
            Assert.Equal(OnPlaneOffsets(typed), OnPlaneOffsets(shown));
            Assert.Equal(typed.StartHook.Shape, shown.StartHook.Shape);
            Assert.Equal(typed.StartPointOffsetValue, shown.StartPointOffsetValue);
        }

        [Theory]
        [InlineData("StirrupsAroudTwoBars", "object 2\nobject 3\nobject 4\nobjects 6")]
        [InlineData("StirrupsAroudThreeBars", "object 2\nobject 3\nobjects 6")]
        [InlineData("StirrupsAroundMultipleBars", "objects 2 3\nobjects 6")]
        [InlineData("StirrupsAroudFourBars", "object 2\nobject 3\nobject 6\nobject 6\nobjects 6")]
        public void WrongBarCountsPlaceNothing(string plugin, string picks)
        {
            Assert.Equal(new[] { "Run returned False" }, Run(plugin, picks));
        }

        [Theory]
        [InlineData(0, 11.515, 11.515, 19.515)]
        [InlineData(1, 8, 20, 28)]
        [InlineData(2, 20, 8, 16)]
        public void FourBarTypesSetTheOnPlaneAndEndOffsets(int type, double first, double second, double start)
        {
            Run("StirrupsAroudFourBars", FourBars, "StirrupType=" + type, "StirrupSize=8", "StirrupGrade=Fe415");
            RebarGroup stirrups = NewStirrups();
            List<double> offsets = OnPlaneOffsets(stirrups);
            Assert.Equal(4, offsets.Count);
            Assert.Equal(-first, offsets[0], 3);
            Assert.Equal(-second, offsets[1], 3);
            Assert.Equal(-start, stirrups.StartPointOffsetValue, 3);
        }

        [Fact]
        public void TwoBarStraightLinkJoinsTheBarsAtTheirRadius()
        {
            Run("StirrupsAroudTwoBars", TwoBars, "StirrupType=0");
            RebarGroup link = NewStirrups();
            Assert.Equal(new[] { new Point(-150, -150, 50), new Point(150, -150, 50) }, Shape(link));
            Assert.Equal(new[] { -20.0, -20.0 }, OnPlaneOffsets(link));
        }

        [Fact]
        public void InclinedLinkCrossesTheBarLineAndFlipsWithItsHooks()
        {
            Run("StirrupsAroudTwoBars", TwoBars, "StirrupType=1");
            List<Point> link = Shape(NewStirrups());
            Assert.True(link[0].Y < -150 && link[1].Y > -150);
            NewStirrups().Delete();
            new Model().CommitChanges();
            Run("StirrupsAroudTwoBars", TwoBars, "StirrupType=1", "FlipBarSide=1");
            RebarGroup flipped = NewStirrups();
            Assert.Equal(link[1].Y, Shape(flipped)[0].Y, 3);
            Assert.Equal(-135.0, flipped.StartHook.Angle);
        }

        [Fact]
        public void StirrupOutlineOfThreeBarsLiesOutsideThem()
        {
            Assert.Equal("Run returned True", Run("StirrupsAroudThreeBars", "object 2\nobject 3\nobject 4\nobjects 6").Last());
            List<Point> outline = Shape(NewStirrups());
            Assert.Equal(4, outline.Count);
            Assert.All(outline.Take(3), p => Assert.True(Math.Abs(p.X) > 150 || Math.Abs(p.Y) > 150));
            Assert.All(OnPlaneOffsets(NewStirrups()), o => Assert.Equal(0.0, o));
        }

        [Fact]
        public void UserOffsetsReplaceTheComputedOnes()
        {
            Run("StirrupsAroundMultipleBars", "objects 2 3 4 5\nobjects 6", "OnPlaneOffsetType=1", "OnPlaneOffsets=2*10 20", "StartOffset=5", "EndOffset=7");
            RebarGroup stirrups = NewStirrups();
            Assert.Equal(new[] { 10.0, 10.0, 20.0 }, OnPlaneOffsets(stirrups));
            Assert.Equal(new[] { 5.0, 7.0 }, new[] { stirrups.StartPointOffsetValue, stirrups.EndPointOffsetValue });
        }
    }
}
