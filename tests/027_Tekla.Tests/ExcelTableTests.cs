using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Forms = System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Tekla.India.ExcelTable;
using Tekla.Structures;
using Tekla.Structures.Dialog;
using TeklaStructures;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExcelTable.Tests
{
    /// <summary>Runs the drawing plug-in the way the host does, on a copy of the example model folder (a view at 1:1, Bolts.xlsx).</summary>
    public class ExcelTableTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "xt-" + Guid.NewGuid().ToString("N"));

        public ExcelTableTests()
        {
            string example = Path.Combine(Root, "027_Tekla", "example");
            foreach (string file in Directory.GetFiles(example, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(folder, file.Substring(example.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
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

        /// <summary>Runs the plug-in (through its dialog when act is given: act runs on the open form) and gives what it drew.</summary>
        List<JObject> Run(string returned, Action<PluginFormBase> act, params string[] values)
        {
            var timer = new Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = Forms.Application.OpenForms.OfType<PluginFormBase>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            if (act != null) timer.Start();
            List<string> lines = PluginRunner.Run(typeof(TeklaDrawingsPlugin).Assembly.Location, "Excel Table", values, act != null);
            Assert.Equal("Run returned " + returned, lines.Last());
            ModelFolder.Open(folder);
            return JObject.Parse(File.ReadAllText(Path.Combine(folder, "model.json")))["Objects"].Cast<JObject>()
                .Where(o => (string)o["$type"] == "Drawing.Rectangle" || (string)o["$type"] == "Drawing.Text").ToList();
        }

        static List<JObject> OfType(List<JObject> objects, string type) => objects.Where(o => (string)o["$type"] == "Drawing." + type).ToList();

        static double[] At(JObject text) => new[] { (double)text["InsertionPoint"]["X"], (double)text["InsertionPoint"]["Y"] };

        /// <summary>Left, right, top and bottom of the frames.</summary>
        static double[] Extent(List<JObject> objects)
        {
            var xs = OfType(objects, "Rectangle").SelectMany(r => new[] { (double)r["StartPoint"]["X"], (double)r["EndPoint"]["X"] }).ToList();
            var ys = OfType(objects, "Rectangle").SelectMany(r => new[] { (double)r["StartPoint"]["Y"], (double)r["EndPoint"]["Y"] }).ToList();
            return new[] { xs.Min(), xs.Max(), ys.Max(), ys.Min() };
        }

        [Fact]
        public void PlacesTheSheetFromTheLeftPickDownFromTheHigherOne()
        {
            List<JObject> objects = Run("True", null);

            // Four rows with values of three cells each get a frame; the empty second row none. Columns of 48, 63 and
            // 31.5 pt, rows of 15 pt (the header 20) at the scale 0.25, from the picks (100, 150) and (200, 200).
            List<JObject> frames = OfType(objects, "Rectangle");
            Assert.Equal(12, frames.Count);
            Assert.Equal(new[] { 100, 135.625, 200, 180 }, Extent(objects));
            Assert.DoesNotContain(frames, f => (double)f["StartPoint"]["Y"] == 196.25);
            // Texts at their Excel alignment: bottom left, centred (the header), right (the numbers).
            Dictionary<string, JObject> texts = OfType(objects, "Text").ToDictionary(t => (string)t["TextString"]);
            Assert.Equal(10, texts.Count);
            Assert.Equal(new[] { 106.75, 197.5 }, At(texts["Bolt list"]));
            Assert.Equal(new[] { 119.875, 190 }, At(texts["Size"]));
            Assert.Equal(new[] { 134.125, 185 }, At(texts["24"]));
        }

        [Theory]
        [InlineData("1", "0.5", 128.75, 200, 200, 160)]
        [InlineData("0", "0", 100, 135.625, 200, 180)]
        public void RightAlignmentEndsTheTableAtTheRightPickAndAZeroScaleIsAQuarter(string alignment, string scale,
            double left, double right, double top, double bottom)
        {
            // The picks in the other order: the table's top still at the higher one.
            File.WriteAllText(Path.Combine(folder, "picks.txt"), "viewpoint 2 200 200 0\nviewpoint 2 100 150 0\n");

            List<JObject> objects = Run("True", null, "HorAlignment=" + alignment, "ScaleFactor=" + scale);

            Assert.Equal(new[] { left, right, top, bottom }, Extent(objects));
        }

        [Fact]
        public void AWorkbookMissingFromTheEnvironmentFoldersDrawsNothing()
        {
            Assert.Empty(Run("False", null, "ExcelFile=Missing.xlsx"));
        }

        [Fact]
        public void DialogListsTheWorkbooksAndOkDrawsWithItsValues()
        {
            File.Copy(Path.Combine(folder, "attributes", "Bolts.xlsx"), Path.Combine(folder, "attributes", "Old.xls"));
            object[] books = null;

            List<JObject> objects = Run("True", form =>
            {
                books = ((Forms.ComboBox)form.Controls.Find("excelFileCombo", true).Single()).Items.Cast<object>().ToArray();
                // Item 1 of the alignment list is "Right".
                ((Forms.ComboBox)form.Controls.Find("horAlignmentCombo", true).Single()).SelectedIndex = 1;
                ((Forms.Button)form.Controls.Find("OK", true).Single()).PerformClick();
            });

            Assert.Equal(new object[] { "Old.xls", "Bolts.xlsx" }, books);
            Assert.Equal(new[] { 164.375, 200, 200, 180 }, Extent(objects));
        }
    }
}
