using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Tekla.Structures;
using TeklaStructures;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CrankingOfOverlappingRebars.Tests
{
    /// <summary>
    /// Runs the drawing plug-in the way the host does, on a copy of the example: a plan view (1:20)
    /// of two lapped straight bars of size 16 (actual diameter 18) along Y 1000, the first from X 500
    /// to 2500, the second from 2000 to 4500, picked in that order.
    /// </summary>
    public class CrankingOfOverlappingRebarsTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "crank-" + Guid.NewGuid().ToString("N"));

        public CrankingOfOverlappingRebarsTests()
        {
            string example = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(example, "004_CrankingOfOverlappingRebars"))) example = Path.GetDirectoryName(example);
            example = Path.Combine(example, "004_CrankingOfOverlappingRebars", "example");
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(example)) File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
        }

        public void Dispose()
        {
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        static string Dll => typeof(StructuresData).Assembly.Location;

        List<string> Run(params string[] values)
        {
            ModelFolder.Open(folder);
            return PluginRunner.Run(Dll, "CrankingOfOverlappingRebars", values, false);
        }

        /// <summary>Changes the example's objects (by id) before the run.</summary>
        void Edit(Action<Func<int, JObject>> edit)
        {
            string file = Path.Combine(folder, "model.json");
            JObject model = JObject.Parse(File.ReadAllText(file));
            edit(id => (JObject)model["Objects"].First(o => (int)o["Identifier"]["ID"] == id));
            File.WriteAllText(file, model.ToString());
        }

        static JArray Points(params double[] xyz) =>
            new JArray(Enumerable.Range(0, xyz.Length / 3).Select(i => new JObject { ["$type"] = "Geometry3d.Point", ["X"] = xyz[3 * i], ["Y"] = xyz[3 * i + 1], ["Z"] = xyz[3 * i + 2] }));

        /// <summary>Both bars become groups of three (Y 500, 1000, 1500), shown all.</summary>
        void MakeGroups(string spacingType = "SPACING_TYPE_EXACT_SPACINGS", params double[] spacings)
        {
            Edit(o =>
            {
                foreach (int id in new[] { 2, 3 })
                {
                    JObject bar = o(id);
                    JArray shape = (JArray)bar["Polygon"]["Points"];
                    foreach (JToken p in shape) p["Y"] = 500;
                    bar["$type"] = "Model.RebarGroup";
                    bar["Polygons"] = new JArray(new JObject { ["$type"] = "Model.Polygon", ["Points"] = shape });
                    bar["StartPoint"] = new JObject { ["X"] = shape[0]["X"], ["Y"] = 500, ["Z"] = shape[0]["Z"] };
                    bar["EndPoint"] = new JObject { ["X"] = shape[0]["X"], ["Y"] = 1500, ["Z"] = shape[0]["Z"] };
                    bar["SpacingType"] = spacingType;
                    bar["Spacings"] = new JArray(spacings.Length > 0 ? spacings : new[] { 500.0, 500.0 });
                    bar.Remove("Polygon");
                    o(id + 4)["$type"] = "Drawing.ReinforcementGroup";
                }
            });
        }

        static List<string> Of(List<string> lines, string kind) => lines.Where(l => l.StartsWith("inserted " + kind + " ")).ToList();

        static bool Has(List<string> lines, string from, string to) => lines.Any(l => l.Contains("from=(" + from + ", 0.000) to=(" + to + ", 0.000)"));

        [Fact]
        public void FirstBarIsCrankedOverTheOverlapAndLabelled()
        {
            List<string> lines = Run();
            // The first bar's lines are masked, then redrawn: its outline (Y 991/1009) up to the
            // crank 510 back from its end, raised at 45 degrees by 10 + 9 + 9 (out to out), to the end.
            Assert.Contains("points=(481.543, 1009.000, 0.000); (481.543, 991.000, 0.000); (2501.001, 991.000, 0.000); (2501.001, 1009.000, 0.000)", Of(lines, "Polygon").Single());
            Assert.Contains("hatch=hardware_SOLID", lines.First(l => l.StartsWith("inserted Polygon")));
            List<string> drawn = Of(lines, "Line");
            Assert.Equal(10, drawn.Count);
            Assert.True(Has(drawn, "500.000, 991.000", "1993.728, 991.000"));
            Assert.True(Has(drawn, "2021.728, 1019.000", "2500.000, 1019.000"));
            Assert.True(Has(drawn, "2014.272, 1037.000", "2500.000, 1037.000"));
            // The second bar's end inside the masked area, with its end line.
            Assert.True(Has(drawn, "2000.000, 1009.000", "2000.000, 991.000"));
            Assert.Contains("\"500\" at=(2259.000, 1069.500, 0.000)", Of(lines, "Text").Single());
            Assert.Single(lines, l => l.StartsWith("deleted StraightDimensionSet"));
        }

        [Fact]
        public void SecondBarGetsTheCrankWhenChosen()
        {
            List<string> drawn = Of(Run("hook_to_r=1"), "Line");
            Assert.True(Has(drawn, "2478.272, 981.000", "2000.000, 981.000"));
            Assert.True(Has(drawn, "500.000, 991.000", "2500.000, 991.000"));
        }

        [Fact]
        public void CentreToCentreRaisesByTheHookHeightAlone()
        {
            List<string> drawn = Of(Run("vert_dist_type=1"), "Line");
            Assert.True(Has(drawn, "2003.728, 1001.000", "2500.000, 1001.000"));
        }

        [Fact]
        public void NoSpaceStartsTheCrankAtTheOverlap()
        {
            List<string> drawn = Of(Run("hook_space=0"), "Line");
            Assert.Equal(10, drawn.Count);
            Assert.True(Has(drawn, "2003.728, 991.000", "2031.728, 1019.000"));
        }

        [Fact]
        public void NoLabelWhenTheLengthIsHidden()
        {
            List<string> lines = Run("crank_length=1");
            Assert.Empty(Of(lines, "Text"));
            Assert.Empty(Of(lines, "StraightDimensionSet"));
            Assert.Equal(10, Of(lines, "Line").Count);
        }

        [Theory]
        [InlineData(4, 7, "L=1'-7\\1/2_lap")]
        [InlineData(5, 7, "L=19 1/2_lap")]
        [InlineData(3, 2, "L=0.5_lap")]
        public void LabelTakesUnitsFormatPrefixAndPostfix(int unit, int format, string text)
        {
            List<string> lines = Run("length_unit=" + unit, "length_format=" + format, "length_precision=1", "prefix_text=L=", "postfix_text=_lap");
            Assert.Contains("\"" + text + "\"", Of(lines, "Text").Single());
        }

        [Theory]
        [InlineData(2, "up down down")]
        [InlineData(4, "down down up")]
        [InlineData(6, "down up down")]
        [InlineData(1, "down down down")]
        public void HookTypesTurnEachBarOfAGroup(int hookType, string turns)
        {
            MakeGroups();
            string n = hookType == 6 ? "2" : "1";
            List<string> drawn = Of(Run("hook_type=" + hookType, "param_n=" + n, "crank_length=1"), "Line");
            // Each bar's raised part ends at its bar end (X 2500), 28 above or below its own Y.
            string got = string.Join(" ", new[] { 500, 1000, 1500 }.Select(y =>
                Has(drawn, "2021.728, " + (y + 19) + ".000", "2500.000, " + (y + 19) + ".000") ? "up"
                : Has(drawn, "2021.728, " + (y - 19) + ".000", "2500.000, " + (y - 19) + ".000") ? "down" : "none"));
            Assert.Equal(turns, got);
        }

        [Fact]
        public void GroupsOfATargetSpaceCrankEachBar()
        {
            MakeGroups("SPACING_TYPE_TARGET_SPACE", 500);
            List<string> drawn = Of(Run("hook_type=1", "crank_length=1"), "Line");
            // Each of the three bars is raised from X 2021.728 to its end, 19 below its own Y.
            Assert.All(new[] { 481, 981, 1481 }, y => Assert.True(Has(drawn, "2021.728, " + y + ".000", "2500.000, " + y + ".000")));
        }

        [Fact]
        public void BentSecondBarKeepsItsOwnBendClear()
        {
            // The second bar comes down at X 2600 (bend radius 100) and runs back to X 2000: its
            // last leg (600) less the bend's 127 can't hold the 510 the crank needs, so the crank
            // starts 37 nearer the end.
            Edit(o =>
            {
                o(3)["Polygon"]["Points"] = Points(2600, 1800, 58, 2600, 1000, 58, 2000, 1000, 58);
                o(3)["RadiusValues"] = new JArray(100.0);
            });
            List<string> lines = Run("hook_to_r=1", "crank_length=1");
            Assert.Contains("(2481.457, 991.000, 0.000)", Of(lines, "Polygon").Single());
            Assert.True(Has(Of(lines, "Line"), "2469.272, 1009.000", "2441.272, 981.000"));
        }

        [Fact]
        public void BarsFartherApartThanTheToleranceAreLeftAlone()
        {
            Edit(o => o(3)["Polygon"]["Points"] = Points(2000, 1030, 58, 4500, 1030, 58));
            List<string> lines = Run("dist_toler=20");
            Assert.Empty(Of(lines, "Polygon"));
            Assert.Empty(Of(lines, "Line"));
            Assert.Equal("Run returned True", lines.Last());
        }

        [Fact]
        public void WithoutAnOpenDrawingNothingIsPicked()
        {
            Edit(o => o(4)["Active"] = false);
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                List<string> lines = Run();
                Assert.Empty(Of(lines, "Line"));
            }
            finally { Console.SetOut(console); }
            Assert.Contains("prompt: albl_No_active_drawing", output.ToString());
        }
    }
}
