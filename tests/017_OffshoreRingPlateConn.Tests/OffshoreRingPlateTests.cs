using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tekla.Structures;
using Tekla.Structures.Dialog;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using TeklaStructures;
using Xunit;
using Forms = System.Windows.Forms;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OffshoreRingPlateConn.Tests
{
    /// <summary>
    /// Runs the connection the way the host does, on a model folder made in each test: a PD508*20
    /// column on the Z axis and three IPE400 beams with their tops at 5000, towards +X, +Y and
    /// (pointing at the column) from -X.
    /// </summary>
    public class OffshoreRingPlateTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "ring-" + Guid.NewGuid().ToString("N"));
        readonly int column;

        public OffshoreRingPlateTests()
        {
            Directory.CreateDirectory(folder);
            ModelFolder.Open(folder);
            column = Insert("PD508*20", new Point(0, 0, 0), new Point(0, 0, 6000));
            Insert("IPE400", new Point(254, 0, 5000), new Point(3254, 0, 5000));
            Insert("IPE400", new Point(0, 254, 5000), new Point(0, 3254, 5000));
            Insert("IPE400", new Point(-3254, 0, 5000), new Point(-254, 0, 5000));
            new Model().CommitChanges();
            Picks("object " + column, "objects 2 3 4");
        }

        public void Dispose()
        {
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        static int Insert(string profile, Point start, Point end)
        {
            var beam = new Beam(start, end) { Profile = { ProfileString = profile } };
            beam.Position.Depth = Position.DepthEnum.BEHIND;
            beam.Insert();
            return beam.Identifier.ID;
        }

        void Picks(params string[] lines)
        {
            File.WriteAllLines(Path.Combine(folder, "picks.txt"), lines);
            ModelFolder.Open(folder);
        }

        static string Dll => typeof(global::OffshoreRingPlateConn.OffshoreRingPlateConn).Assembly.Location;

        List<string> Run(params string[] values)
        {
            List<string> lines = PluginRunner.Run(Dll, "OffshoreRingPlate", values, false);
            ModelFolder.Open(folder);
            return lines;
        }

        /// <summary>Runs the connection through its dialog (as the host's --dialog does); act runs on the open form.</summary>
        List<string> RunWithDialog(Action<PluginFormBase> act)
        {
            var timer = new Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = Forms.Application.OpenForms.OfType<PluginFormBase>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            timer.Start();
            List<string> lines = PluginRunner.Run(Dll, "OffshoreRingPlate", new string[0], true);
            ModelFolder.Open(folder);
            return lines;
        }

        static List<T> All<T>() where T : ModelObject =>
            new Model().GetModelObjectSelector().GetAllObjects().Cast<ModelObject>().OfType<T>().ToList();

        /// <summary>The ring plates themselves (not the sector plates added to them).</summary>
        static List<ContourPlate> RingPlates() => All<ContourPlate>().Where(p => p.Class != "BlOpCl").ToList();

        static List<ContourPoint> Points(ContourPlate plate) => plate.Contour.ContourPoints.Cast<ContourPoint>().ToList();

        static bool Has(ContourPlate plate, double x, double y, Chamfer.ChamferTypeEnum chamfer) =>
            Points(plate).Any(p => Math.Abs(p.X - x) < 0.01 && Math.Abs(p.Y - y) < 0.01 && p.Chamfer.Type == chamfer);

        [Fact]
        public void MakesTopAndBottomRingPlatesWithFilletCornersCutAroundTheColumn()
        {
            List<string> lines = Run();
            Assert.Equal("Run returned True", lines.Last());
            List<ContourPlate> rings = RingPlates();
            // Top: 30 thick, its top flush with the beam tops; bottom: its top on the bottom flange's top.
            Assert.Equal(new[] { 4985.0, 4598.5 }, rings.Select(p => Points(p)[0].Z).ToArray());
            ContourPlate top = rings[0];
            Assert.Equal("RINGPLATE", top.Name);
            Assert.Equal("PL30", top.Profile.ProfileString);
            Assert.Equal("99", top.Class);
            // The tab of beam 1 runs to L = the column diameter, as wide as the beam flange.
            Assert.True(Has(top, 508, 90, Chamfer.ChamferTypeEnum.CHAMFER_NONE));
            Assert.True(Has(top, 508, -90, Chamfer.ChamferTypeEnum.CHAMFER_NONE));
            // Three corners a plate, each added to its ring plate; its outer arc on 0.75 x 508.
            var adds = All<BooleanPart>().Where(b => b.Type == BooleanPart.BooleanTypeEnum.BOOLEAN_ADD).ToList();
            Assert.Equal(6, adds.Count);
            ContourPlate sector = adds[0].OperativePart as ContourPlate;
            Assert.Equal(top.Identifier.ID, adds[0].Father.Identifier.ID);
            Assert.True(Has(sector, 269.408, 269.408, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT));
            Assert.True(Has(sector, 459.320, 90, Chamfer.ChamferTypeEnum.CHAMFER_NONE));
            // The hole: a D508 cut, its temporary beam deleted.
            var cuts = All<BooleanPart>().Where(b => b.Type == BooleanPart.BooleanTypeEnum.BOOLEAN_CUT).ToList();
            Assert.Equal(2, cuts.Count);
            Assert.Equal("D508", cuts[0].OperativePart.Profile.ProfileString);
            Assert.Equal(4, All<Beam>().Count);
        }

        [Fact]
        public void BeamsOnTheirCentreLinesGetTheRingPlateFlushWithTheirTops()
        {
            foreach (Beam beam in All<Beam>().Skip(1))
            {
                beam.Position.Depth = Position.DepthEnum.MIDDLE;
                beam.StartPoint.Z = beam.EndPoint.Z = 4800;
                beam.Modify();
            }
            new Model().CommitChanges();
            ModelFolder.Open(folder);

            Assert.Equal("Run returned True", Run("AlignmentBot=3").Last());
            Assert.All(Points(RingPlates().Single()), p => Assert.Equal(4985, p.Z, 3));
        }

        [Theory]
        [InlineData(1, 448.815, 90.0, Chamfer.ChamferTypeEnum.CHAMFER_ROUNDING)]
        [InlineData(2, 127.197, 127.197, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT)]
        public void TheShapeOfTheFirstRowGivesStraightOrRoundCorners(int shape, double x, double y, Chamfer.ChamferTypeEnum chamfer)
        {
            Run("AlignmentBot=3", "Shape0=" + shape);

            ContourPlate sector = All<BooleanPart>().First(b => b.Type == BooleanPart.BooleanTypeEnum.BOOLEAN_ADD).OperativePart as ContourPlate;
            Assert.True(Has(sector, x, y, chamfer));
            Assert.False(Has(sector, 269.408, 269.408, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT));
        }

        [Fact]
        public void ASplitPlateMakesTwoHalvesMeetingOnTheCutLine()
        {
            Assert.Equal("Run returned True", Run("AlignmentBot=3", "SplitPlate=1", "Class2=88").Last());

            List<ContourPlate> rings = RingPlates();
            Assert.Equal(new[] { "99", "88" }, rings.Select(p => p.Class).ToArray());
            // Both halves end on the 45 degree line; the first runs from 225 degrees round by 0.
            Assert.True(Has(rings[0], 189.556, 189.556, Chamfer.ChamferTypeEnum.CHAMFER_NONE));
            Assert.True(Has(rings[1], 189.556, 189.556, Chamfer.ChamferTypeEnum.CHAMFER_NONE));
            Assert.True(Has(rings[0], 508, -90, Chamfer.ChamferTypeEnum.CHAMFER_NONE));
            Assert.False(Has(rings[1], 508, -90, Chamfer.ChamferTypeEnum.CHAMFER_NONE));
        }

        [Theory]
        [InlineData(1, "99")]
        [InlineData(2, "88")]
        public void PlateHalvesMakesOnlyOneHalfAndSucceeds(int halves, string plateClass)
        {
            Assert.Equal("Run returned True", Run("AlignmentBot=3", "SplitPlate=1", "Class2=88", "PlateHalves=" + halves).Last());

            Assert.Equal(new[] { plateClass }, RingPlates().Select(p => p.Class).ToArray());
        }

        [Fact]
        public void NoBottomPlateAndNoHoleWhenNotAsked()
        {
            Assert.Equal("Run returned True", Run("AlignmentBot=3", "CutAroundColumn=0").Last());

            Assert.Single(RingPlates());
            Assert.DoesNotContain(All<BooleanPart>(), b => b.Type == BooleanPart.BooleanTypeEnum.BOOLEAN_CUT);
        }

        [Fact]
        public void AGapWidensTheHole()
        {
            Run("AlignmentBot=3", "Gap=10");

            Assert.Equal("D528", All<BooleanPart>().Single(b => b.Type == BooleanPart.BooleanTypeEnum.BOOLEAN_CUT).OperativePart.Profile.ProfileString);
        }

        [Fact]
        public void ANonRoundPrimaryMakesNothing()
        {
            int square = Insert("HEA300", new Point(5000, 0, 0), new Point(5000, 0, 6000));
            new Model().CommitChanges();
            Picks("object " + square, "objects 2 3 4");

            Assert.Equal(new[] { "Run returned False" }, Run());
        }

        [Fact]
        public void DialogOkRunsTheConnectionWithItsFieldsAndTheGridRows()
        {
            List<string> lines = RunWithDialog(form =>
            {
                form.Controls.Find("textBoxPlateThickness", true).Single().Text = "20";
                // On the "Beams" tab, the first row added gets the grid's defaults; its plate length along the beam is then typed.
                ((Forms.TabControl)form.Controls.Find("tabControl1", true).Single()).SelectedIndex = 2;
                ((Forms.Button)form.Controls.Find("addNewRowButton", true).Single()).PerformClick();
                ((Forms.DataGridView)form.Controls.Find("dataGridView1", true).Single()).Rows[0].Cells["L"].Value = "600";
                ((Forms.Button)form.Controls.Find("OK", true).Single()).PerformClick();
            });

            Assert.Equal("Run returned True", lines.Last());
            List<ContourPlate> rings = RingPlates();
            Assert.Equal(2, rings.Count);
            Assert.All(rings, p => Assert.Equal("PL20", p.Profile.ProfileString));
            Assert.All(rings, p => Assert.True(Has(p, 600, 90, Chamfer.ChamferTypeEnum.CHAMFER_NONE)));
        }
    }
}
