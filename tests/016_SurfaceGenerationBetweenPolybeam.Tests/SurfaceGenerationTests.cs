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

namespace SurfaceGenerationBetweenPolybeam.Tests
{
    /// <summary>Runs the plug-in the way the host does, on a model folder made in each test.</summary>
    public class SurfaceGenerationTests : IDisposable
    {
        const string Name = "Surface generation between polybeams";
        readonly string folder = Path.Combine(Path.GetTempPath(), "surface-" + Guid.NewGuid().ToString("N"));
        readonly int first, second, beam;

        public SurfaceGenerationTests()
        {
            Directory.CreateDirectory(folder);
            // The texts (.ail) stand beside the plug-in under Environments/common/extensions/.
            string dll = Path.GetDirectoryName(new Uri(typeof(TrianglesGenerationPlugin).Assembly.CodeBase).LocalPath);
            File.WriteAllLines(Path.Combine(folder, "options.txt"), new[] { "XS_LANGUAGE=ENGLISH", "XSDATADIR=" + dll });
            ModelFolder.Open(folder);
            first = PolyBeam(new Point(0, 0, 0), new Point(2000, 0, 300), new Point(4000, 0, 0));
            second = PolyBeam(new Point(0, 3000, 0), new Point(1500, 3000, 500), new Point(3000, 3000, 500), new Point(4000, 3000, 0));
            var part = new Beam(new Point(0, -1000, 0), new Point(4000, -1000, 0)) { Profile = { ProfileString = "HEA200" } };
            part.Insert();
            beam = part.Identifier.ID;
            new Model().CommitChanges();
            ModelFolder.Open(folder);
        }

        public void Dispose()
        {
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        static int PolyBeam(params Point[] points)
        {
            var polyBeam = new PolyBeam { Profile = { ProfileString = "D20" } };
            foreach (Point p in points) polyBeam.AddContourPoint(new ContourPoint(p, null));
            polyBeam.Insert();
            return polyBeam.Identifier.ID;
        }

        static string Dll => typeof(TrianglesGenerationPlugin).Assembly.Location;

        List<string> Run(int a, int b, params string[] values)
        {
            File.WriteAllLines(Path.Combine(folder, "picks.txt"), new[] { "object " + a, "object " + b });
            ModelFolder.Open(folder);
            List<string> lines = PluginRunner.Run(Dll, Name, values, false);
            ModelFolder.Open(folder);
            return lines;
        }

        /// <summary>The surface component (the host's record of the plug-in's run is a component too).</summary>
        static Component TheComponent() =>
            new Model().GetModelObjectSelector().GetAllObjects().OfType<Component>().Single(c => c.Number == 80000019);

        static int Attribute(Component component, string name)
        {
            int value = 0;
            Assert.True(component.GetAttribute(name, ref value));
            return value;
        }

        [Fact]
        public void InsertsTheSurfaceComponentOnTheInterleavedContoursWithTheDialogValues()
        {
            Directory.CreateDirectory(Path.Combine(folder, "attributes"));
            File.WriteAllLines(Path.Combine(folder, "attributes", "80000019.standard"), new[] { "mat10=S235JR", "join_type=1" });
            List<string> lines = Run(first, second, "profile=12", "material=S355J2", "name=SURFACE", "partPrefix=P", "partNo=5", "classPart=3");

            Assert.Equal("Run returned True", lines.Last());
            // A0 B0 A1 B1 A2 B2, then the second polybeam's surplus B3.
            Assert.Contains("polygon=(0.000, 0.000, 0.000); (0.000, 3000.000, 0.000); (2000.000, 0.000, 300.000); (1500.000, 3000.000, 500.000); "
                + "(4000.000, 0.000, 0.000); (3000.000, 3000.000, 500.000); (4000.000, 3000.000, 0.000) ", lines.Last(l => l.StartsWith("modified Component")));
            Component component = TheComponent();
            Assert.Equal(80000019, component.Number);
            string text = "";
            double number = 0;
            Assert.True(component.GetAttribute("mat10", ref text));
            Assert.Equal("S355J2", text);
            Assert.True(component.GetAttribute("partname10", ref text));
            Assert.Equal("SURFACE", text);
            Assert.True(component.GetAttribute("plate_thickness", ref number));
            Assert.Equal(12, number);
            Assert.True(component.GetAttribute("coplane_distance", ref number));
            Assert.Equal(Math.PI / 180, number, 10);
            Assert.Equal(5, Attribute(component, "startno_pos10"));
            Assert.Equal(3, Attribute(component, "partgroup10"));
            // The dialog's empty join value becomes 0 over the loaded set's 1.
            Assert.Equal(0, Attribute(component, "join_type"));
        }

        [Fact]
        public void PicksThatAreNotPolybeamsInsertNothingAndAreReported()
        {
            List<string> lines = Run(beam, beam);

            Assert.Equal(new[] { "Run returned False" }, lines);
            Assert.Empty(new Model().GetModelObjectSelector().GetAllObjects().OfType<Component>());
            // The report is "<model>\<name>" (Mono keeps the backslash unless MONO_IOMAP is set).
            string report = "Triangles generation for polybeam_Error_Report.xsr";
            string file = File.Exists(folder + "\\" + report) ? folder + "\\" + report : Path.Combine(folder, report);
            // The texts' path has backslashes: without MONO_IOMAP it is not found and the keys stand.
            Assert.Equal(new[] { "Triangles generation for polybeam:", "", "Errors:",
                LocalizationTools.Localization.GetText("albl_The_first_selected_polybeam_is_not_valid"),
                LocalizationTools.Localization.GetText("albl_The_second_selected_polybeam_is_not_valid") }, File.ReadAllLines(file));
        }

        [Theory]
        [InlineData("0", int.MinValue)]
        [InlineData("1", 0)]
        [InlineData("2", 1)]
        [InlineData("3", 2)]
        public void OffsetTypesGiveTheComponentsDepthPositions(string offsetType, int position)
        {
            List<string> lines = Run(second, first, "offsetType=" + offsetType);

            Assert.Equal(position, Attribute(TheComponent(), "position_in_depth10"));
            // The first polybeam is the longer one now: its surplus point closes the polygon.
            Assert.EndsWith("(3000.000, 3000.000, 500.000); (4000.000, 0.000, 0.000); (4000.000, 3000.000, 0.000)", lines.Last(l => l.StartsWith("modified")).Split(new[] { " attributes:" }, StringSplitOptions.None)[0]);
        }

        [Fact]
        public void DialogOkRunsThePlugInWithTheDialogValues()
        {
            File.WriteAllLines(Path.Combine(folder, "picks.txt"), new[] { "object " + first, "object " + second });
            ModelFolder.Open(folder);
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<PluginFormBase>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                form.Controls.Find("profile", true).Single().Text = "20";
                ((ComboBox)form.Controls.Find("offsetType", true).Single()).SelectedIndex = 3;
                ((Button)form.Controls.Find("OK", true).Single()).PerformClick();
            };
            timer.Start();
            List<string> lines = PluginRunner.Run(Dll, Name, new string[0], true);
            ModelFolder.Open(folder);

            Assert.Equal("Run returned True", lines.Last());
            double thickness = 0;
            Assert.True(TheComponent().GetAttribute("plate_thickness", ref thickness));
            Assert.Equal(20, thickness);
            Assert.Equal(2, Attribute(TheComponent(), "position_in_depth10"));
        }
    }
}
