using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tekla.Structures;
using Tekla.Structures.Dialog;
using Tekla.Structures.Drawing;
using TeklaStructures;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RebarGroupMarking.Tests
{
    /// <summary>
    /// Runs the drawing plug-in the way the host does, on a copy of the example: a plan view of a
    /// slab whose group of 7 bars (size 12, along Y, X 500 to 3500 at 500) is selected, P1 picked
    /// at (2000, 600) and P2 at (4500, 1000) in the view.
    /// </summary>
    public class RebarGroupMarkingTests : IDisposable
    {
        const string Mark = "mark1Items=5;;;1;;;15.c/c;;;10.0.0.0";
        readonly string folder = Path.Combine(Path.GetTempPath(), "groupmarking-" + Guid.NewGuid().ToString("N"));

        public RebarGroupMarkingTests()
        {
            string example = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(example, "010_RebarGroupMarking"))) example = Path.GetDirectoryName(example);
            example = Path.Combine(example, "010_RebarGroupMarking", "example");
            Directory.CreateDirectory(Path.Combine(folder, "attributes"));
            foreach (string file in Directory.GetFiles(example, "*", SearchOption.AllDirectories))
                File.Copy(file, Path.Combine(folder, file.Substring(example.Length + 1)));
        }

        public void Dispose()
        {
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        string Sbl => Path.Combine(folder, "attributes", "standard.sbl");

        List<string> Run(params string[] values)
        {
            ModelFolder.Open(folder);
            return PluginRunner.Run(typeof(StructuresData).Assembly.Location, "RebarGroupMarking", values.Concat(new[] { "lineColor=1", "lineColor2=1" }).ToList(), false);
        }

        static List<string> Of(List<string> lines, string kind) => lines.Where(l => l.StartsWith("inserted " + kind + " ")).ToList();

        /// <summary>The drawing object of the group shows only these bars.</summary>
        void ShowBars(string visibility) =>
            File.WriteAllText(Path.Combine(folder, "model.json"), File.ReadAllText(Path.Combine(folder, "model.json")).Replace(
                "\"ModelIdentifier\": { \"ID\": 2 } }", "\"ModelIdentifier\": { \"ID\": 2 }, \"Attributes\": { \"ReinforcementVisibility\": \"" + visibility + "\" } }"));

        [Fact]
        public void GroupIsMarkedAcrossItsBarsAtTheSecondPoint()
        {
            string before = File.ReadAllText(Sbl);
            List<string> lines = Run(Mark, "imageListBox61=2");
            Assert.Equal("Run returned True", lines.Last());
            List<string> drawn = Of(lines, "Line");
            Assert.Contains(drawn, l => l.Contains("from=(4500.000, 600.000, 0.000) to=(3500.000, 600.000, 0.000)"));
            Assert.Contains(drawn, l => l.Contains("from=(500.000, 600.000, 0.000) to=(3500.000, 600.000, 0.000)"));
            Assert.Contains(drawn, l => l.Contains("from=(4500.000, 600.000, 0.000) to=(4500.000, 1360.000, 0.000)"));
            List<string> symbols = Of(lines, "Symbol");
            Assert.Equal(7, symbols.Count);
            Assert.All(new[] { 500, 1000, 1500, 2000, 2500, 3000, 3500 }, x => Assert.Contains(symbols, s => s.Contains("concrete#0 at=(" + x + ".000, 600.000, 0.000) height=2 Green angle=90")));
            Assert.Equal(new[] { "\"7\"", "\"12\"", "\"c/c\"", "\"500\"" }, Of(lines, "Text").Select(t => t.Split(' ')[4]));
            Assert.Equal(before, File.ReadAllText(Sbl));
            Assert.False(File.Exists(Sbl + "_csm038backup"));
        }

        [Fact]
        public void MainTypesTurnTheMarkLine()
        {
            List<string> perpendicular = Run("mark1Items=5", "MarkMainType=1");
            Assert.Contains(Of(perpendicular, "Line"), l => l.Contains("from=(4500.000, 600.000, 0.000) to=(4530.000, 600.000, 0.000)"));
            Assert.Contains(Of(perpendicular, "Text"), t => t.Contains("\"7\" at=(4515.000, 655.000, 0.000)"));
            List<string> alongY = Run("mark1Items=5", "MarkMainType=3");
            Assert.Contains(Of(alongY, "Line"), l => l.Contains("from=(4500.000, 600.000, 0.000) to=(4500.000, 1030.000, 0.000)"));
        }

        [Fact]
        public void LandingByHWithD1LongerThanHFallsBackToFortyFiveDegrees()
        {
            List<string> drawn = Of(Run("mark1Items=5", "MarkMainType=0", "MarkSubType=2", "hProperty=100", "d1Property=300"), "Line");
            Assert.Contains(drawn, l => l.Contains("from=(4429.317, 600.000, 0.000) to=(4500.000, 670.683, 0.000)"));
            Assert.DoesNotContain(drawn, l => l.Contains("NaN"));
        }

        [Fact]
        public void EndingByNumbersBendsTheLeaderToTheMarkLine()
        {
            List<string> drawn = Of(Run("mark1Items=5", "MarkEndingType=1", "cProperty=100", "b1Property=100", "b2Property=100"), "Line");
            Assert.Contains(drawn, l => l.Contains("from=(4600.000, 600.000, 0.000) to=(4600.000, 800.000, 0.000)"));
            Assert.Contains(drawn, l => l.Contains("from=(4600.000, 800.000, 0.000) to=(4500.000, 900.000, 0.000)"));
            Assert.Contains(drawn, l => l.Contains("from=(4500.000, 900.000, 0.000)"));
        }

        [Fact]
        public void HiddenBarsTakeTheirOwnSymbolsOrOnlyTheEnds()
        {
            ShowBars("FirstAndLast");
            List<string> symbols = Of(Run("imageListBox61=2", "imageListBox62=2", "symbolFile2=hidden"), "Symbol");
            Assert.Equal(new[] { "concrete", "hidden", "hidden", "hidden", "hidden", "hidden", "concrete" }, symbols.Select(s => s.Split(' ')[4].Split('#')[0]));
            symbols = Of(Run("imageListBox61=2", "imageListBox62=2", "symbolFile2=hidden", "firstAndLast=1"), "Symbol");
            Assert.Equal(2, symbols.Count);
            Assert.DoesNotContain(Of(Run("imageListBox61=2", "imageListBox62=8"), "Symbol"), s => s.Contains("at=(1000.000"));
        }

        [Fact]
        public void SymbolFileOfTheRunIsRemovedAndWithoutAttributesFolderNothingIsMarked()
        {
            File.Delete(Sbl);
            Assert.NotEmpty(Of(Run(Mark), "Line"));
            Assert.False(File.Exists(Sbl));
            Directory.Delete(Path.Combine(folder, "attributes"));
            Assert.Empty(Of(Run(Mark), "Line"));
        }

        [Fact]
        public void EqualMarksAreWrittenOnceWithTheirCount()
        {
            string model = File.ReadAllText(Path.Combine(folder, "model.json"));
            int group = model.IndexOf("    {\n      \"$type\": \"Model.RebarGroup\"");
            string copy = model.Substring(group, model.IndexOf("    { \"$type\": \"Drawing.GADrawing\"") - group)
                .Replace("\"ID\": 2,", "\"ID\": 6,").Replace("\"X\": 500", "\"X\": 750").Replace("\"X\": 3500", "\"X\": 3750");
            model = model.Insert(group, copy).Replace("\"NextId\": 6", "\"NextId\": 8")
                .Replace("\"ModelIdentifier\": { \"ID\": 2 } }", "\"ModelIdentifier\": { \"ID\": 2 } },\n    { \"$type\": \"Drawing.ReinforcementGroup\", \"Identifier\": { \"ID\": 7 }, \"ViewId\": 4, \"ModelIdentifier\": { \"ID\": 6 } }");
            File.WriteAllText(Path.Combine(folder, "model.json"), model);
            File.WriteAllText(Path.Combine(folder, "selection.txt"), "5 7");
            Assert.Equal(new[] { "\"2x\"", "\"7\"", "\"12\"" }, Of(Run("mark1Items=5;;;1"), "Text").Select(t => t.Split(' ')[4]));
        }

        [Fact]
        public void NoSelectedReinforcementInterruptsThePick()
        {
            File.WriteAllText(Path.Combine(folder, "selection.txt"), "");
            Assert.Throws<PickerInterruptedException>(() => Run(Mark));
        }

        [Fact]
        public void PulloutSettingsAreWrittenAndReadAsOneCode()
        {
            var dialog = new PulloutDialog(null, new Localization());
            Assert.Equal(".0.0,0.0,0.1.0.1.1.0.0", dialog.GetText());
            dialog.SetText(".2.1,5.2,5.0.2.0.1.1.0");
            Assert.Equal(".2.1,5.2,5.0.2.0.1.1.0", dialog.GetText());
        }
    }
}
