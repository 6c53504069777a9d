using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DimensioningTool;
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

        public void Dispose()
        {
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        static string Dll => typeof(DimensioningToolPlugin).Assembly.Location;

        List<string> Run(params string[] values) => PluginRunner.Run(Dll, "DimensioningTool", values, false);

        static List<string> Sets(List<string> lines) =>
            lines.Where(l => l.StartsWith("inserted StraightDimensionSet")).Select(l => l.Substring(l.IndexOf("points=") + 7)).ToList();

        /// <summary>Closes the message boxes the plug-in shows, and lists them.</summary>
        static List<string> CloseMessages()
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) { texts.Add(f.GetType().Name); f.Close(); }
            };
            timer.Start();
            return texts;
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
