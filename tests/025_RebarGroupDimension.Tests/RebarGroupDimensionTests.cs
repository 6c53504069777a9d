using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tekla.Structures;
using TeklaStructures;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RebarGroupDimension.Tests
{
    /// <summary>
    /// Runs the drawing plug-in the way the host does, on a copy of the example: a plan view of a
    /// 4000 long beam plate whose stirrup group (size 10, position S1, 100 apart at both ends, 250
    /// in the middle) is selected, the point picked at (2000, -300) in the view.
    /// </summary>
    public class RebarGroupDimensionTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "rebardim-" + Guid.NewGuid().ToString("N"));

        public RebarGroupDimensionTests()
        {
            string example = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(example, "025_RebarGroupDimension"))) example = Path.GetDirectoryName(example);
            example = Path.Combine(example, "025_RebarGroupDimension", "example");
            foreach (string file in Directory.GetFiles(example, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(folder, file.Substring(example.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
        }

        public void Dispose()
        {
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        List<string> Run(params string[] values)
        {
            ModelFolder.Open(folder);
            return PluginRunner.Run(typeof(StructureData).Assembly.Location, "RebarGroupDimension", values, false);
        }

        static List<string> Of(List<string> lines, string kind) => lines.Where(l => l.StartsWith("inserted " + kind + " ")).ToList();

        [Fact]
        public void RangesOfEqualSpacingGetLabelsAndDimensionSets()
        {
            List<string> lines = Run();
            Assert.Equal("Run returned True", lines.Last());
            // The texts measured at the origin are deleted again; the labels stay.
            List<string> labels = Of(lines, "Text").Where(t => !t.Contains("at=(0.000, 0.000, 0.000)")).ToList();
            Assert.Equal(new[] { "\"5 10 100\"", "\"11 10 250\"", "\"5 10 100\"" }, labels.Select(l => l.Split(new[] { " at=" }, 0)[0].Substring(l.IndexOf('"'))));
            Assert.Contains(labels, l => l.Contains("\"11 10 250\" at=(2135.000, -340.000, 0.000)"));
            List<string> sets = Of(lines, "StraightDimensionSet");
            Assert.Equal(7, sets.Count);
            Assert.Contains("points=(0.000, -300.000, 0.000); (100.000, -300.000, 0.000)", sets[0]);
            Assert.Contains("points=(500.000, -300.000, 0.000); (750.000, -300.000, 0.000)", sets[2]);
            Assert.Contains("points=(3900.000, -300.000, 0.000); (4000.000, -300.000, 0.000)", sets[6]);
        }

        [Fact]
        public void LabelsTakeTheNamedTextProperties()
        {
            File.WriteAllText(Path.Combine(folder, "attributes", "big.drtxt"), "Font.Name=Courier\nFont.Height=5\nFont.Color=Red\n");
            List<string> labels = Of(Run("note_props=big"), "Text");
            Assert.Equal(6, labels.Count);
            Assert.All(labels, l => Assert.Contains("font=Courier 5 Red", l));
        }

        [Fact]
        public void NumberBelowTheLabelFollowsTheLabelsOwnHeight()
        {
            File.WriteAllText(Path.Combine(folder, "attributes", "big.drtxt"), "Font.Height=10\n");
            List<string> texts = Of(Run("place_pos_nr=4", "mark2Items=6", "pos_props=big"), "Text");
            // The label (50 high, centre -225) and a gap of 30, then the number 200 high.
            Assert.Contains(texts, t => t.Contains("\"S1\" at=(420.000, -380.000, 0.000)"));
        }

        [Fact]
        public void AnnotationTypesChooseTheSets()
        {
            // Between groups only: no borders to the part.
            List<string> between = Of(Run("annotation_type=2"), "StraightDimensionSet");
            Assert.Equal(5, between.Count);
            Assert.DoesNotContain(between, s => s.Contains("(0.000, -300.000, 0.000)"));
            // The radial variant of "all": the gaps between groups and the borders, no sets inside the groups.
            List<string> radial = Of(Run("annotation_type=10", "vLine_type=1"), "StraightDimensionSet");
            Assert.Equal(4, radial.Count);
            Assert.All(radial, s => Assert.Equal(2, s.Split(';').Length));
            // NoDimensionSets: no sets.
            Assert.Empty(Of(Run("annotation_type=0"), "StraightDimensionSet"));
        }

        [Fact]
        public void ExtraMarksFollowTheDialogsYesAndNo()
        {
            // 0 is the dialog's "Yes", 1 its "No": the position mark in front of the dimension line.
            List<string> yes = Run("em_f_Items=6", "em_f_active=0", "em_b_active=1");
            Assert.Contains(Of(yes, "Text"), t => t.Contains("\"S1\" at=(-130.000, -235.000, 0.000)"));
            List<string> no = Run("em_f_Items=6", "em_f_active=1", "em_b_active=1");
            Assert.DoesNotContain(Of(no, "Text"), t => t.Contains("\"S1\""));
        }

        [Fact]
        public void LinesRunToTheConcreteEdgesAndToTheBars()
        {
            // FromConcreteL: from 2 (x 20 scale) below the dimension line to 2 before the concrete's edge at Y 0.
            List<string> concrete = Of(Run("cb3=3", "over_distance_C=2", "under_distance_C=2"), "Line");
            Assert.Equal(new[] { "from=(0.000, -340.000, 0.000) to=(0.000, -40.000, 0.000)", "from=(4000.000, -340.000, 0.000) to=(4000.000, -40.000, 0.000)" },
                concrete.Select(l => l.Substring(l.IndexOf("from="), l.IndexOf(" line=") - l.IndexOf("from="))));
            // FromRebarLS: the inner bars of each group get a line up to 3 (x 20) before the bar.
            List<string> rebars = Of(Run("cb1=5", "over_distance_R=3", "under_distance_R=3"), "Line");
            Assert.Contains(rebars, l => l.Contains("from=(200.000, -360.000, 0.000) to=(200.000, -20.000, 0.000)"));
        }

        [Fact]
        public void ExtraMarkItemsStayInTheirOwnBox()
        {
            ModelFolder.Open(folder);
            using (var form = new RebarGroupDimensionForm())
            {
                form.Show();
                Func<string, object> field = name => typeof(RebarGroupDimensionForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                var number = (TextBox)field("tBoxNumberMarkItemsFirstPart");
                var front = (TextBox)field("textBoxExtraMarksFrontTextBox");
                number.Text = "6";
                typeof(RebarGroupDimensionForm).GetField("extraMarkOnFrontItems", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, "4.0.0.0;;;6");
                typeof(RebarGroupDimensionForm).GetMethod("ShowMarkLenghtUnit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { "4.0.0.0;;;6", 0, 3 });
                Assert.Equal("6", number.Text);
                Assert.Equal("4.0.0.0;;;6", front.Text);
            }
        }

        [Fact]
        public void MovedMarkItemsSplitIntoTheThreeBoxesWithoutLosingACharacter()
        {
            ModelFolder.Open(folder);
            using (var form = new RebarGroupDimensionForm())
            {
                form.Show();
                Func<string, object> field = name => typeof(RebarGroupDimensionForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                // 22 items of 7 characters and their separators: 217 characters, more than two box lengths.
                string[] items = Enumerable.Range(10, 22).Select(i => "4.0.0." + (i % 10)).ToArray();
                typeof(RebarGroupDimensionForm).GetField("markItems", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, string.Join(";;;", items));
                typeof(RebarGroupDimensionForm).GetMethod("SwapTextInMarkItems", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { 0, 1 });
                string moved = string.Join(";;;", new[] { items[1], items[0] }.Concat(items.Skip(2)));
                string boxes = string.Concat(new[] { "tBoxMarkItemsFirstPart", "tBoxMarkItemsSecondPart", "tBoxMarkItemsThirdPart" }.Select(b => ((TextBox)field(b)).Text));
                Assert.Equal(moved, boxes);
            }
        }
    }
}
