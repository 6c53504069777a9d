using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DimensioningTool;
using Newtonsoft.Json.Linq;
using Tekla.Structures;
using TeklaStructures;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DimensioningTool.Tests
{
    /// <summary>Runs the drawing plug-in the way the host does, on a copy of the example model (a beam with two holes in an assembly drawing).</summary>
    public class DimensioningToolTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "dimtool-" + Guid.NewGuid().ToString("N"));

        public DimensioningToolTests()
        {
            string example = Path.Combine(Path.GetDirectoryName(new Uri(typeof(DimensioningToolTests).Assembly.CodeBase).LocalPath), "example");
            foreach (string file in Directory.GetFiles(example, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(folder, file.Substring(example.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            ModelFolder.Open(folder);
        }

        /// <summary>The timer of CloseMessages, stopped when the test ends.</summary>
        System.Windows.Forms.Timer closer;

        public void Dispose()
        {
            closer?.Dispose();
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        static string Dll => typeof(DimensioningToolPlugin).Assembly.Location;

        List<string> Run(params string[] values) => PluginRunner.Run(Dll, "DimensioningTool", values, false);

        /// <summary>The dialog rows ("rule:spacing") the host runs with.</summary>
        void Rows(params string[] rows)
        {
            var lines = new List<string> { "RowCount=" + rows.Length, "DistDef=10", "extraSpaceType=0", "extraSpaceAll=5" };
            for (int i = 0; i < rows.Length; i++)
                lines.AddRange(new[] { "Rule" + i + "=" + rows[i].Split(':')[0], "Distance" + i + "=" + rows[i].Split(':')[1] });
            File.WriteAllLines(Path.Combine(folder, "attributes", "DimensioningTool.standard"), lines);
        }

        /// <summary>A rule file made from the example's Overall rule: its kind, then "path=value" changes ("placing=Above Left" sets the placings).</summary>
        void Rule(string name, string kind, params string[] changes)
        {
            var doc = new XmlDocument();
            doc.Load(Path.Combine(folder, "attributes", "Overall.DimRuleXml"));
            XmlElement rule = doc.DocumentElement;
            rule.SetAttribute("name", name);
            ((XmlElement)rule.SelectSingleNode("selection")).SetAttribute("type", kind);
            foreach (string change in changes)
            {
                string path = change.Split('=')[0], value = change.Split('=')[1];
                if (path == "placing")
                {
                    XmlNode position = rule.SelectSingleNode("position");
                    foreach (XmlNode placing in position.SelectNodes("placing")) position.RemoveChild(placing);
                    foreach (string placing in value.Split(' ').Reverse())
                        position.InsertAfter(doc.CreateElement("placing"), position.FirstChild).InnerText = placing;
                }
                else
                    (rule.SelectSingleNode(path) ?? rule.SelectSingleNode(path.Split('/')[0]).AppendChild(doc.CreateElement(path.Split('/')[1]))).InnerText = value;
            }
            doc.Save(Path.Combine(folder, "attributes", name + ".DimRuleXml"));
        }

        /// <summary>Changes the example's model.json (its objects) and opens it again.</summary>
        void Model(Action<JArray> change)
        {
            string file = Path.Combine(folder, "model.json");
            JObject model = JObject.Parse(File.ReadAllText(file));
            change((JArray)model["Objects"]);
            model["NextId"] = 100;
            File.WriteAllText(file, model.ToString());
            ModelFolder.Open(folder);
        }

        static JObject Json(string text) => JObject.Parse(text.Replace('\'', '"'));

        /// <summary>The example's beam swapped for a 20 thick plate in plan, seen from above, its contour (X Y) given.</summary>
        void Plate(params int[] contour)
        {
            Model(objects =>
            {
                objects[0] = Json("{'$type': 'Model.ContourPlate', 'Identifier': {'ID': 1}, 'Name': 'PLATE', 'Profile': {'ProfileString': 'PL20'}, 'Material': {'MaterialString': 'S235JR'}, 'Position': {'Depth': 'FRONT'}, 'Contour': {'ContourPoints': []}}");
                for (int i = 0; i < contour.Length; i += 2)
                    ((JArray)objects[0]["Contour"]["ContourPoints"]).Add(Json("{'$type': 'Model.ContourPoint', 'X': " + contour[i] + ", 'Y': " + contour[i + 1] + ", 'Z': 0}"));
                objects.RemoveAt(2);
                objects.RemoveAt(1);
                JToken view = objects.First(o => (string)o["$type"] == "Drawing.View");
                view["DisplayCoordinateSystem"]["AxisY"] = Json("{'X': 0, 'Y': 1, 'Z': 0}");
                view["ViewCoordinateSystem"]["AxisY"] = Json("{'X': 0, 'Y': 1, 'Z': 0}");
                view["RestrictionBox"] = Json("{'MinPoint': {'X': -100, 'Y': -100, 'Z': -300}, 'MaxPoint': {'X': 2100, 'Y': 1100, 'Z': 300}}");
            });
        }

        /// <summary>The spacing (view units) and up direction of each dimension set the run wrote to model.json.</summary>
        List<string> Stored() => JObject.Parse(File.ReadAllText(Path.Combine(folder, "model.json")))["Objects"]
            .Where(o => (string)o["$type"] == "Drawing.StraightDimensionSet")
            .Select(o => string.Join(" ", new[] { o["Distance"], o["UpDirection"]["X"], o["UpDirection"]["Y"], o["UpDirection"]["Z"] }
                .Select(v => Math.Round((double)v, 3).ToString(CultureInfo.InvariantCulture)))).ToList();

        static List<string> Sets(List<string> lines) =>
            lines.Where(l => l.StartsWith("inserted StraightDimensionSet")).Select(l => l.Substring(l.IndexOf("points=") + 7)).ToList();

        /// <summary>Closes the message boxes the plug-in shows, and lists them.</summary>
        List<string> CloseMessages()
        {
            var texts = new List<string>();
            var timer = closer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) { texts.Add(f.GetType().Name); f.Close(); }
            };
            timer.Start();
            return texts;
        }

        [Fact]
        public void DrawingWithoutAnAssemblyGetsNoDimensions()
        {
            Model(objects => objects.First(o => (string)o["$type"] == "Drawing.AssemblyDrawing")["$type"] = "Drawing.GADrawing");
            Assert.Equal("Run returned False", Run().Last());
        }

        [Fact]
        public void DimensionsTheViewByItsRules()
        {
            List<string> lines = Run();
            Assert.Equal("Run returned True", lines.Last());
            Assert.Contains(lines, l => l.StartsWith("inserted Plugin") && l.EndsWith("name=DimensioningTool"));
            Assert.Contains(lines, l => l.StartsWith("inserted Symbol") && l.Contains("xs_macro_sym#1 at=(1500.000, 400.000, 0.000) height=5 Red"));
            // Holes rule: each hole above (both edges, closed to the ends) and left (both edges).
            Assert.Equal(new[]
            {
                "(0.000, 145.000, -150.000); (585.000, 95.000, -200.000); (615.000, 95.000, -200.000); (3000.000, 145.000, 150.000)",
                "(0.000, -145.000, -150.000); (585.000, 65.000, -200.000); (585.000, 95.000, -200.000); (0.000, 145.000, 150.000)",
                "(0.000, 145.000, -150.000); (2385.000, -65.000, -200.000); (2415.000, -65.000, -200.000); (3000.000, 145.000, 150.000)",
                "(0.000, -145.000, -150.000); (2385.000, -95.000, -200.000); (2385.000, -65.000, -200.000); (0.000, 145.000, 150.000)",
                // Overall rule: below and right, linked at the bottom right corner.
                "(0.000, -145.000, -150.000); (3000.000, -145.000, 150.000)",
                "(3000.000, -145.000, -150.000); (3000.000, 145.000, 150.000)",
            }, Sets(lines));
            Assert.Single(lines, l => l.StartsWith("inserted DimensionLink"));
            Assert.Contains("StraightDimensionSet", File.ReadAllText(Path.Combine(folder, "model.json")));
        }

        [Fact]
        public void ASecondToolInTheSameViewIsRefused()
        {
            Run();
            ModelFolder.Open(folder);
            List<string> messages = CloseMessages();
            List<string> lines = Run();
            Assert.Equal(new[] { "Run returned False" }, lines);
            Assert.NotEmpty(messages);
        }

        [Fact]
        public void DialogGetAndModifyRunTheSelectedToolAgainInItsView()
        {
            Run();
            ModelFolder.Open(folder);
            string plugin = (string)JObject.Parse(File.ReadAllText(Path.Combine(folder, "model.json")))["Objects"].Single(o => (string)o["$type"] == "Drawing.Plugin")["Identifier"]["ID"];
            File.WriteAllText(Path.Combine(folder, "selection.txt"), plugin);
            File.WriteAllText(Path.Combine(folder, "picks.txt"), "");
            string got = null;
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.OfType<DimensioningToolForm>().FirstOrDefault(f => f.Visible);
                Control find(string name) => form.Controls.Find(name, true).Single();
                // The rule list is filled once the dialog is shown.
                if (form == null || ((DataGridView)find("dgv")).Rows.Count == 0) return;
                timer.Stop();
                find("extraSpaceAllTxt").Text = "";
                ((Button)find("getBtn")).PerformClick();
                got = find("extraSpaceAllTxt").Text;
                find("extraSpaceAllTxt").Text = "40";
                ((Button)find("modifyBtn")).PerformClick();
                form.Close();
            };
            timer.Start();
            List<string> lines = PluginRunner.Run(Dll, "DimensioningTool", new string[0], true);

            Assert.Equal("5", got);
            Assert.Equal(6, lines.Count(l => l.StartsWith("deleted StraightDimensionSet")));
            Assert.Equal(new[] { 480.0, 480, 560, 560, 500, 500 }, Stored().Select(d => double.Parse(d.Split(' ')[0], CultureInfo.InvariantCulture)));
            Assert.Single(Regex.Matches(File.ReadAllText(Path.Combine(folder, "model.json")), "Drawing.Symbol"));
        }

        [Fact]
        public void EachRuleKindDimensionsItsObjects()
        {
            Model(objects =>
            {
                // A secondary plate on top, a recess half way through the web, a grid line at each end.
                objects.Add(Json("{'$type': 'Model.Beam', 'Identifier': {'ID': 20}, 'Name': 'PLATE', 'Profile': {'ProfileString': 'HEA100'}, 'Material': {'MaterialString': 'S235JR'}, 'StartPoint': {'X': 1500, 'Y': 0, 'Z': 145}, 'EndPoint': {'X': 1500, 'Y': 0, 'Z': 245}}"));
                objects.First(o => (string)o["$type"] == "Model.Assembly")["PartIds"] = new JArray(1, 20);
                objects.Add(Json("{'$type': 'Model.BooleanPart', 'Identifier': {'ID': 21}, 'FatherId': 1, 'Type': 'BOOLEAN_CUT', 'OperativePart': {'$type': 'Model.Beam', 'Name': 'RECESS', 'Profile': {'ProfileString': 'D40'}, 'StartPoint': {'X': 1000, 'Y': -200, 'Z': 0}, 'EndPoint': {'X': 1000, 'Y': 0, 'Z': 0}}}"));
                objects.Add(Json("{'$type': 'Drawing.Grid', 'Identifier': {'ID': 30}, 'ViewId': 6}"));
                foreach (int x in new[] { -400, 3400 })
                    objects.Add(Json("{'$type': 'Drawing.GridLine', 'Identifier': {'ID': " + (31 + x / 1000) + "}, 'ViewId': 6, 'GridId': 30, 'StartLabel': {'GridPoint': {'X': " + x + ", 'Y': -1000, 'Z': 0}}, 'EndLabel': {'GridPoint': {'X': " + x + ", 'Y': 1000, 'Z': 0}}}"));
            });
            Rule("Secondaries", "SecondaryParts", "placing=Above");
            Rule("Recesses", "Recesses", "placing=Below");
            Rule("Grid", "DistanceToGrid", "placing=Above", "selection/filterName=standard");
            Rule("Filter", "Filter", "placing=Left", "selection/filterName=holes");
            var expected = new Dictionary<string, string[]>
            {
                // The plate's sides above, between the beam's ends.
                { "Secondaries", new[] { "(0.000, 145.000, -150.000); (1450.000, 245.000, -50.000); (1550.000, 245.000, -50.000); (3000.000, 145.000, 150.000)" } },
                // The recess (not through the web, unlike the holes) below.
                { "Recesses", new[] { "(0.000, -145.000, -150.000); (980.000, -20.000, 0.000); (1020.000, -20.000, 0.000); (3000.000, -145.000, 150.000)" } },
                // The grid lines to the ends of the parts the filter passes.
                { "Grid", new[] { "(-400.000, 245.000, -150.000); (0.000, 245.000, -150.000); (3000.000, 245.000, -150.000); (3400.000, 245.000, -150.000)" } },
                // Each cut the view filter passes (object type 11: both holes and the recess), on the left.
                { "Filter", new[] {
                    "(0.000, -145.000, -150.000); (585.000, 65.000, -200.000); (585.000, 95.000, -200.000); (1450.000, 245.000, 150.000)",
                    "(0.000, -145.000, -150.000); (980.000, -20.000, 0.000); (980.000, 20.000, 0.000); (1450.000, 245.000, 150.000)",
                    "(0.000, -145.000, -150.000); (2385.000, -95.000, -200.000); (2385.000, -65.000, -200.000); (1450.000, 245.000, 150.000)" } },
            };
            foreach (string kind in expected.Keys)
            {
                Rows(kind + ":10");
                Model(objects => { foreach (JToken o in objects.Where(o => (int)o["Identifier"]["ID"] >= 100).ToList()) o.Remove(); });
                Assert.Equal(expected[kind], Sets(Run()));
            }
        }

        [Fact]
        public void SkewEdgesAreDimensionedAlongThemselvesInLocalOrientation()
        {
            Rule("Edge", "EdgeShape", "placing=Above", "position/orientation=Local");
            Rows("Edge:10");
            // A 35 degree edge from (0, 300) to (1000, 1000): a set along it from its left end, as the rule starts, its up direction square to it.
            Plate(0, 0, 2000, 0, 2000, 1000, 1000, 1000, 0, 300);
            Assert.Equal(new[] { "(1000.000, 1000.000, 0.000); (2000.000, 1000.000, 0.000)", "(0.000, 300.000, 0.000); (1000.000, 1000.000, 0.000)" }, Sets(Run()));
            Assert.Equal(new[] { "150 0 1 0", "150 -0.573 0.819 -0.024" }, Stored());
        }

        [Fact]
        public void SkewEdgesStartOnTheRulesSide()
        {
            Rule("Edge", "EdgeShape", "placing=Above", "position/orientation=Local", "settings/startPointHorizontal=Right");
            Rows("Edge:10");
            Plate(0, 0, 2000, 0, 2000, 1000, 1000, 1000, 0, 300);
            Assert.Equal(new[] { "(2000.000, 1000.000, 0.000); (1000.000, 1000.000, 0.000)", "(1000.000, 1000.000, 0.000); (0.000, 300.000, 0.000)" }, Sets(Run()));
        }

        [Fact]
        public void SecondarySkewSectionsLeaveTheirLinesInPlace()
        {
            var line = new LineInfo(new Tekla.Structures.Geometry3d.Vector(0, 1, 0), new Tekla.Structures.Geometry3d.LineSegment(new Tekla.Structures.Geometry3d.Point(0, 300, 0), new Tekla.Structures.Geometry3d.Point(1000, 1000, 0)));
            LineUtils.CreateDimensionLinesForSecendarySkewSections(new List<List<LineInfo>> { new List<LineInfo> { line } }, new List<LineInfo>());
            Assert.Equal(new[] { 0d, 300, 1000, 1000 }, new[] { line.Line.Point1.X, line.Line.Point1.Y, line.Line.Point2.X, line.Line.Point2.Y });
        }

        [Theory]
        // An edge within 15 degrees of the axis is straight, whichever way it runs.
        [InlineData(550, new[] { 0, 0, 2000, 0, 2000, 1000, 0, 600 })]
        [InlineData(150, new[] { 0, 0, 2000, 0, 2000, 600, 0, 1000 })]
        public void EdgesCloseToAnAxisAreDimensionedStraight(int spacing, int[] contour)
        {
            Rule("Edge", "EdgeShape", "placing=Above", "position/orientation=Local");
            Rows("Edge:10");
            Plate(contour);
            Assert.Single(Sets(Run()));
            Assert.Equal(new[] { spacing + " 0 1 0" }, Stored());
        }

        [Fact]
        public void UpDirectionsAreReadBackUnderACommaCulture()
        {
            CultureInfo culture = CultureInfo.DefaultThreadCurrentCulture;
            try
            {
                CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                SkewEdgesAreDimensionedAlongThemselvesInLocalOrientation();
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = culture;
                Thread.CurrentThread.CurrentCulture = culture ?? CultureInfo.InvariantCulture;
            }
        }

        [Theory]
        // Combined, both holes stand on one line; not combined, each hole has its own.
        [InlineData("HolesAll", "(0.000, 145.000, -150.000); (585.000, 95.000, -200.000); (615.000, 95.000, -200.000); (2385.000, -65.000, -200.000); (2415.000, -65.000, -200.000); (3000.000, 145.000, 150.000)")]
        [InlineData("None", "(0.000, 145.000, -150.000); (585.000, 95.000, -200.000); (615.000, 95.000, -200.000); (3000.000, 145.000, 150.000) | (0.000, 145.000, -150.000); (2385.000, -65.000, -200.000); (2415.000, -65.000, -200.000); (3000.000, 145.000, 150.000)")]
        public void HolesAreCombinedOnOneLineAsTheRuleSays(string combine, string expected)
        {
            Rule("Holes", "Holes", "placing=Above", "settings/combine=" + combine, "settings/combineXY=false");
            Rows("Holes:10");
            Assert.Equal(expected, string.Join(" | ", Sets(Run())));
        }

        [Fact]
        public void EachRuleKeepsItsOwnRowsSpacing()
        {
            // A row whose rule file is gone, then the overall rule with a spacing of 10: 5 + 10 at 1:10.
            Rows("Gone:30", "Overall:10");
            Assert.Equal(2, Sets(Run()).Count);
            Assert.Equal(new[] { "150 0 -1 0", "150 1 0 0" }, Stored());
        }

        [Fact]
        public void HolesOfAViewCuttingTheBeamsEndsAreDimensionedBetweenThemselves()
        {
            // Both ends of the beam outside the view's box, the lines not closed to them.
            Model(objects => objects.First(o => (string)o["$type"] == "Drawing.View")["RestrictionBox"] =
                Json("{'MinPoint': {'X': 500, 'Y': -300, 'Z': -300}, 'MaxPoint': {'X': 2500, 'Y': 300, 'Z': 300}}"));
            Rule("Holes", "Holes", "placing=Above", "settings/closeLinesHorizontal=false", "selection/filterName=holes");
            Rows("Holes:10");
            Assert.Equal(new[] { "(585.000, 95.000, -200.000); (615.000, 95.000, -200.000)", "(2385.000, -65.000, -200.000); (2415.000, -65.000, -200.000)" }, Sets(Run()));
        }

        [Fact]
        public void EditRuleStartsTheRuleEditorWithTheQuotedRuleName()
        {
            MethodInfo click(string name) => typeof(DimensioningToolForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance);
            // XSBIN holds applications/tekla/Drawings/ with part 020's program, built beside these tests.
            string bin = Path.Combine(folder, "xsbin"), drawings = Path.Combine(bin, "applications", "tekla", "Drawings");
            Directory.CreateDirectory(drawings);
            string built = Path.GetDirectoryName(new Uri(typeof(DimensioningToolTests).Assembly.CodeBase).LocalPath);
            foreach (string file in new[] { "DrawingDimensionTool_RuleCreator.exe", "DrawingDimensionTool_RuleCreator.ail", "Tekla.Structures.dll", "Newtonsoft.Json.dll" })
                File.Copy(Path.Combine(built, file), Path.Combine(drawings, file));
            Environment.SetEnvironmentVariable("XSBIN", bin);
            // Mono takes the folder of "<XSBIN>\applications\..." to be XSBIN's parent: MONO_PATH names where the editor's libraries are.
            Environment.SetEnvironmentVariable("MONO_PATH", drawings);
            Environment.SetEnvironmentVariable("TS_MODEL", folder);
            try
            {
                Process editor;
                int id;
                using (var form = new DimensioningToolForm())
                {
                    File.SetLastWriteTime(Path.Combine(folder, "attributes", "Holes rule.DimRuleXml"), DateTime.Now.AddMinutes(1));
                    click("addRuleBtn_Click").Invoke(form, new object[] { null, EventArgs.Empty });
                    // The dialog names it with backslashes (MONO_IOMAP=all, as CI runs, finds it); else it shows a message.
                    Assert.True(File.Exists(bin + @"\applications\tekla\Drawings\DrawingDimensionTool_RuleCreator.exe"), "MONO_IOMAP=all is needed");
                    click("editRuleBtn_Click").Invoke(form, new object[] { null, EventArgs.Empty });
                    editor = (Process)typeof(DimensioningToolForm).GetField("_ruleCreatorProcess", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    Thread.Sleep(2000);
                    Assert.False(editor.HasExited, editor.HasExited ? "exit " + editor.ExitCode : "");
                    id = editor.Id;
                    string[] arguments = File.ReadAllText("/proc/" + id + "/cmdline").TrimEnd('\0').Split('\0');
                    Assert.EndsWith("DrawingDimensionTool_RuleCreator.exe", arguments[arguments.Length - 2]);
                    Assert.Equal("Holes rule", arguments.Last());
                    // Closing the dialog ends the editor.
                    click("DimensioningToolForm_FormClosing").Invoke(form, new object[] { null, new FormClosingEventArgs(CloseReason.UserClosing, false) });
                }
                string stat = "/proc/" + id + "/stat";
                for (int i = 0; i < 50 && File.Exists(stat) && File.ReadAllText(stat).Split(' ')[2] != "Z"; i++) Thread.Sleep(100);
                Assert.True(!File.Exists(stat) || File.ReadAllText(stat).Split(' ')[2] == "Z");
            }
            finally
            {
                Environment.SetEnvironmentVariable("XSBIN", null);
                Environment.SetEnvironmentVariable("MONO_PATH", null);
                Environment.SetEnvironmentVariable("TS_MODEL", null);
            }
        }

        [Fact]
        public void TheDialogShowsTheTextsOfItsMessageFile()
        {
            File.AppendAllText(Path.Combine(folder, "options.txt"), "\nXS_MESSAGES=" + Path.Combine(Path.GetDirectoryName(new Uri(typeof(DimensioningToolPlugin).Assembly.CodeBase).LocalPath), "messages") + "\n");
            ModelFolder.Open(folder);
            var texts = new List<string>();
            void Read(Control c) { texts.Add(c.Text); foreach (Control inner in c.Controls) Read(inner); }
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.OfType<DimensioningToolForm>().ToList()) { Read(f); f.Close(); }
            };
            timer.Start();
            Assert.Equal(new[] { "cancelled" }, PluginRunner.Run(Dll, "DimensioningTool", new string[0], true));
            timer.Stop();
            Assert.Contains("Add row", texts);
            Assert.DoesNotContain(texts, t => t.StartsWith("albl_"));
        }

        [Fact]
        public void RuleListRowsBecomeTheNumberedAttributes()
        {
            using (var form = new DimensioningToolForm())
            {
                MethodInfo click(string name) => typeof(DimensioningToolForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance);
                File.SetLastWriteTime(Path.Combine(folder, "attributes", "Overall.DimRuleXml"), DateTime.Now.AddMinutes(1));
                click("addRuleBtn_Click").Invoke(form, new object[] { null, EventArgs.Empty });
                click("addRuleBtn_Click").Invoke(form, new object[] { null, EventArgs.Empty });
                Dictionary<string, string> values = form.GetValues();
                Assert.Equal("2", values["RowCount"]);
                Assert.Equal("Overall", values["Rule0"]);
                // An empty spacing is kept as the host's empty value, which the plug-in reads as the default.
                Assert.Equal("-2147483648", values["Distance1"]);
            }
        }
    }
}
