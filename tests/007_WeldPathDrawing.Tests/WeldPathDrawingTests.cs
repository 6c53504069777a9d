using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WeldPathDrawing.Tests
{
    /// <summary>Drives the weld path dialog on a copy of the example (a flange and a web welded at a corner: two views).</summary>
    public class WeldPathDrawingTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "wpd-" + Guid.NewGuid().ToString("N"));

        public WeldPathDrawingTests()
        {
            string example = Path.Combine(Root, "007_WeldPathDrawing", "example");
            foreach (string file in Directory.GetFiles(example, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(folder, file.Substring(example.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            ModelFolder.Open(folder);
        }

        public void Dispose()
        {
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        static string Root
        {
            get
            {
                string d = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(d, "Program.sln"))) d = Path.GetDirectoryName(d);
                return d;
            }
        }

        /// <summary>Opens the dialog, sets the mode and the combos by name, presses the button and waits for its worker; gives the changes.</summary>
        static List<string> Press(string button, int mode, params (string Combo, object Value)[] settings)
        {
            int before = ModelFolder.Changes.Count;
            using (var form = new Attributes())
            {
                form.Show();
                Application.DoEvents();
                ((ComboBox)form.Controls.Find("createWeldPathComboBox", true)[0]).SelectedIndex = mode;
                foreach (var s in settings)
                {
                    var combo = (ComboBox)form.Controls.Find(s.Combo, true)[0];
                    if (s.Value is int i) combo.SelectedIndex = i; else combo.SelectedItem = s.Value;
                }
                var pressed = (Button)form.Controls.Find(button, true)[0];
                pressed.PerformClick();
                for (int i = 0; i < 600 && !pressed.Enabled; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                Assert.True(pressed.Enabled, "the worker did not finish");
                form.Close();
            }
            return ModelFolder.Changes.Skip(before).ToList();
        }

        JObject Model => JObject.Parse(File.ReadAllText(Path.Combine(folder, "model.json")));

        /// <summary>Changes the stored model (the store reads model.json again when the folder is opened).</summary>
        void EditModel(Action<JObject> edit)
        {
            JObject model = Model;
            edit(model);
            File.WriteAllText(Path.Combine(folder, "model.json"), model.ToString());
            ModelFolder.Open(folder);
        }

        static JObject ById(JObject model, int id) => (JObject)model["Objects"].First(o => (int)o["Identifier"]["ID"] == id);

        /// <summary>The styles of the example and the weld's own size.</summary>
        static readonly (string, object)[] Styles =
        {
            ("sizeOptionComboBox", 0), ("seamVisibleShopComboBox", "Weld shop"), ("teeInvisibleSiteComboBox", "Weld hidden"), ("teeVisibleSiteComboBox", "Weld site"),
        };

        static List<string> Inserted(List<string> changes, string kind) => changes.Where(c => c.StartsWith("inserted " + kind)).ToList();

        [Fact]
        public void CreateForTheActiveDrawingDrawsTheSeamAndTheEndOnTeeSymbol()
        {
            List<string> changes = Press("createButton", 2, Styles);

            string line = Assert.Single(Inserted(changes, "Plugin"));
            Assert.Contains("view=6 name=Pattern line points=(0.000, 0.000, 0.000); (1000.000, 0.000, 0.000); (0.000, 0.000, 0.000) cLImageComboBox=Weld shop", line);
            Assert.Contains("spacingComboBox=0 textBoxSize=6", line);
            Assert.Single(Inserted(changes, "Symbol"));
            Assert.Contains("modified Symbol 14 view=9 PatternLineSymbols#0 at=(5.000, 0.000, 0.000) height=3.2 Black angle=-90", changes);
            JObject model = Model;
            Assert.Equal("1", (string)ById(model, 13)["UserProperties"]["Weld Path"]);
            Assert.Equal("1", (string)ById(model, 14)["UserProperties"]["Weld Path"]);
        }

        [Fact]
        public void EachDeleteOptionTakesItsOwnLines()
        {
            Press("createButton", 2, Styles);
            ModelFolder.Open(folder);
            List<string> weldPath = Press("deleteButton", 2, ("deletePatternLineComboBox", 2));
            Assert.Equal(new[] { "deleted Plugin 13", "deleted Symbol 14" }, weldPath.Select(c => string.Join(" ", c.Split(' ').Take(3))));

            Press("createButton", 2, Styles);
            List<string> patternLine = Press("deleteButton", 2, ("deletePatternLineComboBox", 1));
            Assert.Equal(new[] { "deleted Plugin 12" }, patternLine.Select(c => string.Join(" ", c.Split(' ').Take(3))));

            EditModel(m => ((JArray)m["Objects"]).Add(JObject.Parse("{ '$type': 'Drawing.Plugin', 'Identifier': { 'ID': 20 }, 'ViewId': 9, 'Name': 'Pattern line' }")));
            List<string> both = Press("deleteButton", 2, ("deletePatternLineComboBox", 0));
            Assert.Equal(new[] { "deleted Plugin 15", "deleted Symbol 16", "deleted Plugin 20" }, both.Select(c => string.Join(" ", c.Split(' ').Take(3))));
        }

        [Fact]
        public void EachModeTakesItsOwnWelds()
        {
            // Part: the flange and the web picked in the front view: that view only.
            List<string> parts = Press("createButton", 0, Styles);
            Assert.Single(Inserted(parts, "Plugin 13 view=6"));
            Assert.Empty(Inserted(parts, "Symbol"));

            // View: the end view picked: its end-on symbol only.
            File.WriteAllText(Path.Combine(folder, "picks.txt"), "viewobject 9");
            ModelFolder.Open(folder);
            List<string> view = Press("createButton", 1, Styles);
            Assert.Empty(Inserted(view, "Plugin"));
            Assert.Contains("view=9", Assert.Single(Inserted(view, "Symbol")));

            // Drawing list: the selected drawings are opened, drawn and closed; a locked one is reported.
            EditModel(m =>
            {
                ById(m, 5)["Active"] = false;
                ((JArray)m["Objects"]).Add(JObject.Parse("{ '$type': 'Drawing.GADrawing', 'Identifier': { 'ID': 30 }, 'Name': 'Locked', 'IsLocked': true }"));
            });
            File.WriteAllText(Path.Combine(folder, "selection.txt"), "30 5");
            List<string> list = Press("createButton", 3, Styles);
            Assert.Single(Inserted(list, "Plugin"));
            Assert.Single(Inserted(list, "Symbol"));
            Assert.False((bool?)ById(Model, 5)["Active"] ?? false);
            Assert.Contains("albl_The_selected_drawing_is_locked", File.ReadAllText(Path.Combine(folder, "WeldPathDrawing_ErrorReport.txt")));
        }

        [Fact]
        public void AWeldBehindThePartsTakesTheHiddenStyle()
        {
            // Without the corner weld in front, the inner tee weld behind the web shows in the front view, hidden.
            EditModel(m => ((JArray)m["Objects"]).Remove(ById(m, 3)));
            File.WriteAllText(Path.Combine(folder, "picks.txt"), "viewobject 6");
            string line = Assert.Single(Inserted(Press("createButton", 1, Styles), "Plugin"));
            Assert.Contains("points=(0.000, 0.000, 0.000); (1000.000, 0.000, 0.000); (0.000, 0.000, 0.000) cLImageComboBox=Weld hidden", line);
            Assert.Contains("textBoxSize=8", line);
        }

        [Fact]
        public void EachVisiblePieceLosesEveryHiddenStretch()
        {
            // A weld from 0 to 1000 seen behind parts that hide 200..300 and 600..700.
            Func<double, double, WeldDesignProperties> hidden = (from, to) => new WeldDesignProperties
                { LineSegment = new LineSegment(new Point(from, 0, 0), new Point(to, 0, 0)), Visibility = Visibility.Hide };
            var pieces = (List<WeldDesignProperties>)typeof(WeldPathDrawingTools).GetMethod("CombineLineSegments", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new LineSegment(new Point(0, 0, 0), new Point(1000, 0, 0)), new List<WeldDesignProperties> { hidden(200, 300), hidden(600, 700) } });
            Assert.Equal(new[] { "0-200", "300-600", "700-1000" }, pieces.Where(p => p.Visibility == Visibility.Visible)
                .Select(p => Math.Min(p.LineSegment.Point1.X, p.LineSegment.Point2.X) + "-" + Math.Max(p.LineSegment.Point1.X, p.LineSegment.Point2.X)).OrderBy(r => double.Parse(r.Split('-')[0])));
        }

        [Fact]
        public void SegmentsAreSeamsTeesOrOtherByTheirPartsEdgesAndFaces()
        {
            WeldPathDrawingTools.Model = new Tekla.Structures.Model.Model();
            var weld = (Tekla.Structures.Model.BaseWeld)WeldPathDrawingTools.Model.SelectModelObject(new Identifier(4));
            Func<double, SegmentCondition> at = y => WeldPathDrawingTools.GetWeldSegmentCondition(
                new LineSegment(new Point(0, y, 0), new Point(1000, y, 0)), weld, out List<GeometricPlane> main, out List<GeometricPlane> secondary);
            Assert.Equal(SegmentCondition.Seam, at(-5));
            Assert.Equal(SegmentCondition.Tee, at(5));
            Assert.Equal(SegmentCondition.Other, at(0));
        }
    }
}
