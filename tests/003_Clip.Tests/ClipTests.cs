using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Clip;
using Newtonsoft.Json.Linq;
using Tekla.Structures;
using Tekla.Structures.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Clip.Tests
{
    /// <summary>Runs the palette on a copy of the example model folder made in each test, as the user clicks it.</summary>
    public class ClipTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "clip-" + Guid.NewGuid().ToString("N"));
        MainForm form;

        public ClipTests()
        {
            string example = Path.Combine(AppContext.BaseDirectory, "../../../../003_Clip/example");
            foreach (string file in Directory.GetFiles(example))
            {
                Directory.CreateDirectory(folder);
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            Directory.CreateDirectory(Path.Combine(folder, "macros", "modeling"));
            File.WriteAllText(Path.Combine(folder, "options.txt"), "XS_MACRO_DIRECTORY=" + Path.Combine(folder, "macros") + "\n");
            new Model().GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());
        }

        public void Dispose()
        {
            form?.Dispose();
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        /// <summary>Opens the model with these picks and shows the palette.</summary>
        MainForm Start(params string[] picks)
        {
            File.WriteAllLines(Path.Combine(folder, "picks.txt"), picks);
            ModelFolder.Open(folder);
            Env.GetEnvInformation();
            form = new MainForm();
            form.Show();
            return form;
        }

        T Find<T>(string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        void Click(string button) => Find<Button>(button).PerformClick();

        void Call(string handler, params object[] args) =>
            typeof(MainForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);

        void ClickRow(string grid, int row, MouseButtons button = MouseButtons.Left) =>
            Call(grid == "dataGridView1" ? "dataGridView1_SelectionChanged" : "dataGridView2_SelectionChanged", Find<DataGridView>(grid),
                new DataGridViewCellMouseEventArgs(0, row, 0, 0, new MouseEventArgs(button, 1, 0, 0, 0)));

        void Type(string handler, Control box, string text)
        {
            box.Text = text;
            Call(handler, box, new KeyEventArgs(Keys.Enter));
        }

        void SaveAs(string name)
        {
            var menu = (ContextMenuStrip)typeof(MainForm).GetField("contextMenuStrip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            var box = (ToolStripTextBox)menu.Items[0];
            box.Text = name;
            Call("saveName_EnterKey", box, new KeyEventArgs(Keys.Enter));
        }

        /// <summary>The clip planes in model.json: "view: location up", global.</summary>
        List<string> Clips() => JObject.Parse(File.ReadAllText(Path.Combine(folder, "model.json")))["Objects"]
            .Where(o => (string)o["$type"] == "Model.UI.ClipPlane")
            .Select(o => o["ViewId"] + ": " + P(o["Location"]) + " " + P(o["UpVector"])).ToList();

        static string P(JToken p) => string.Format(CultureInfo.InvariantCulture, "({0:0.#},{1:0.#},{2:0.#})", (double)p["X"], (double)p["Y"], (double)p["Z"]);

        static string[] Slab(string view, double z, double depth) =>
            new[] { string.Format(CultureInfo.InvariantCulture, "{0}: (0,0,{1}) (0,0,1)", view, z + depth), string.Format(CultureInfo.InvariantCulture, "{0}: (0,0,{1}) (0,0,-1)", view, z - depth) };

        string[] SavedLines() => File.ReadAllLines(Path.Combine(folder, "MyClips.txt"));

        [Fact]
        public void BoxPutsSixPlanesAroundThePickedPointInTheShownView()
        {
            Start("point 3000 0 3000");
            Click("box_button");

            Assert.Equal(new[] { "7: (3000,0,5000) (0,0,1)", "7: (3000,0,1000) (0,0,-1)", "7: (3000,2000,3000) (0,1,0)",
                "7: (3000,-2000,3000) (0,-1,0)", "7: (5000,0,3000) (1,0,0)", "7: (1000,0,3000) (-1,0,0)" }, Clips());
            Assert.Equal("3", Find<TextBox>("freeLevel_textBox").Text);
            Assert.Contains("set main_frame type_plane=4", ModelFolder.Changes);
        }

        [Fact]
        public void FaceClipsASlabAlongThePickedFace()
        {
            Start("face 6; 0 -150 3150; 6000 -150 3150; 6000 150 3150");
            Click("surface_button");

            Assert.Equal(new[] { "7: (0,-150,3650) (0,0,1)", "7: (0,-150,2650) (0,0,-1)" }, Clips());
            Assert.Contains("set main_frame PlaneFilter=2", ModelFolder.Changes);
        }

        [Fact]
        public void LineClipsAVerticalSlabAlongThePickedLine()
        {
            Start("points 0 0 3000; 6000 0 3000");
            Find<TextBox>("freeLevel_textBox").Text = "3";
            Click("line_button");

            Assert.Equal(new[] { "7: (0,500,3000) (0,1,0)", "7: (0,-500,3000) (0,-1,0)" }, Clips());
            Assert.Equal("", Find<TextBox>("freeLevel_textBox").Text);
        }

        [Fact]
        public void AGridLevelOfTheListClipsASlabAtThatLevel()
        {
            Start();
            var grid = Find<DataGridView>("dataGridView1");
            Assert.Equal(new[] { "L2 6", "L1 3", "L0 0" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value).ToArray());
            ClickRow("dataGridView1", 1);

            Assert.Equal(Slab("7", 3000, 500), Clips());
            Assert.Equal("3", Find<TextBox>("freeLevel_textBox").Text);
        }

        [Fact]
        public void ATypedLevelInMetresClipsASlabThere()
        {
            Start();
            Type("freeLevel_textBox_enter", Find<TextBox>("freeLevel_textBox"), "4.5");
            Assert.Equal(Slab("7", 4500, 500), Clips());

            Type("freeLevel_textBox_enter", Find<TextBox>("freeLevel_textBox"), "x");
            Assert.Equal("", Find<TextBox>("freeLevel_textBox").Text);
            Assert.Equal(Slab("7", 4500, 500), Clips());
        }

        [Fact]
        public void TheScrollBarsResizeTheBoxInPlace()
        {
            // The second box leaves the bars where they stand: the next scroll still resizes.
            Start("point 1000 0 3000", "point 3000 0 3000");
            Click("box_button");
            Click("box_button");
            Find<VScrollBar>("vScrollBar1").Value = 6;
            Assert.Contains("7: (3000,0,6000) (0,0,1)", Clips());
            Find<HScrollBar>("hScrollBar1").Value = 2;

            Assert.Equal(new[] { "7: (3000,0,6000) (0,0,1)", "7: (3000,0,0) (0,0,-1)", "7: (3000,1000,3000) (0,1,0)",
                "7: (3000,-1000,3000) (0,-1,0)", "7: (4000,0,3000) (1,0,0)", "7: (2000,0,3000) (-1,0,0)" }, Clips());
            Assert.Equal(6, ModelFolder.Changes.Count(c => c.StartsWith("deleted")));
        }

        [Fact]
        public void ResizingASlabMovesItsTwoPlanesAndIgnoresTheWidth()
        {
            Start();
            ClickRow("dataGridView1", 0);
            Find<VScrollBar>("vScrollBar1").Value = 3;
            Find<HScrollBar>("hScrollBar1").Value = 7;

            Assert.Equal(Slab("7", 6000, 1500), Clips());
        }

        [Fact]
        public void RemoveDeletesTheClipsAndGoesBackToTheViewPlane()
        {
            Start("point 3000 0 3000");
            Click("box_button");
            Click("button2");

            Assert.Empty(Clips());
            Assert.Equal("set main_frame type_plane=1", ModelFolder.Changes.Last());
            Assert.Equal(0, new Model().GetWorkPlaneHandler().GetCurrentTransformationPlane().TransformationMatrixToGlobal.Transform(new Tekla.Structures.Geometry3d.Point()).Z);
        }

        [Fact]
        public void TheHostsClipPlaneCommandPutsOnePlaneOnThePickedFace()
        {
            Start("face 6; 0 -150 3150; 6000 -150 3150; 6000 150 3150");
            Click("Basic_clipplane_button");

            Assert.Equal(new[] { "7: (0,-150,3150) (0,0,1)" }, Clips());
        }

        [Fact]
        public void ACancelledPickEndsTheHostsCommandAndThePaletteStays()
        {
            Start();
            Click("Basic_clipplane_button");

            Assert.Empty(Clips());
            Assert.True(form.Visible);
        }

        [Fact]
        public void ASavedSetupIsRestoredAndDeleted()
        {
            Start("point 3000 0 3000");
            Click("box_button");
            SaveAs("beam box");
            Assert.Equal(new[] { "beam box\t3000 0 3000\t1 0 0\t0 1 0\t2000\t2000" }, SavedLines());

            Click("button2");
            ClickRow("dataGridView2", 0);
            Assert.Equal(6, Clips().Count);
            Assert.Contains("7: (3000,0,5000) (0,0,1)", Clips());

            ClickRow("dataGridView2", 0, MouseButtons.Right);
            Call("contextMenuStrip1_RemoveClicked", null, EventArgs.Empty);
            Assert.Empty(SavedLines());
        }

        [Fact]
        public void ASavedFaceSetupComesBackAsASlabWithItsDepth()
        {
            Start("face 6; 0 -150 3150; 6000 -150 3150; 6000 150 3150");
            Find<VScrollBar>("vScrollBar1").Value = 2;
            Click("surface_button");
            SaveAs("top");
            Assert.Equal(new[] { "top\t0 -150 3150\t1 0 0\t0 1 0\t1000\t0" }, SavedLines());

            Click("button2");
            Find<VScrollBar>("vScrollBar1").Value = 5;
            ClickRow("dataGridView2", 0);
            Assert.Equal(new[] { "7: (0,-150,4150) (0,0,1)", "7: (0,-150,2150) (0,0,-1)" }, Clips());
            Assert.Equal(2, Find<VScrollBar>("vScrollBar1").Value);
        }

        [Fact]
        public void CreateViewMakesAShownViewOfTheClipAndClipsItToo()
        {
            Start("point 3000 0 3000");
            Click("box_button");
            Click("createView_button");

            JToken view = JObject.Parse(File.ReadAllText(Path.Combine(folder, "model.json")))["Objects"].Last(o => (string)o["$type"] == "Model.UI.View");
            Assert.True((bool)view["Visible"]);
            Assert.Equal("(3000,0,3000)", P(view["ViewCoordinateSystem"]["Origin"]));
            Assert.Equal("(1000,-2000,1000)", P(view["WorkArea"]["MinPoint"]));
            Assert.Equal(2000, (double)view["ViewDepthUp"]);
            Assert.Equal(6, Clips().Count(c => c.StartsWith(view["Identifier"]["ID"] + ":")));
            Assert.Equal(6, Clips().Count(c => c.StartsWith("7:")));
        }

        [Fact]
        public void AViewOfALevelClipSitsAtThatLevel()
        {
            Start();
            ClickRow("dataGridView1", 1);
            Click("createView_button");

            JToken view = JObject.Parse(File.ReadAllText(Path.Combine(folder, "model.json")))["Objects"].Last(o => (string)o["$type"] == "Model.UI.View");
            Assert.Equal("(0,0,3000)", P(view["ViewCoordinateSystem"]["Origin"]));
        }

        [Fact]
        public void RefreshReadsTheLevelsAndSetupsAgain()
        {
            Start();
            new GridPlane { Father = new Grid { Identifier = new Identifier(1) }, Label = "L3",
                Plane = { Origin = new Tekla.Structures.Geometry3d.Point(0, 0, 9000) } }.Insert();
            File.WriteAllText(Path.Combine(folder, "MyClips.txt"), "old\t0 0 1000\t1 0 0\t0 1 0\t500\t0\n");
            Find<VScrollBar>("vScrollBar1").Value = 9;
            Click("_updateGrids_button");

            Assert.Equal("L3 9", Find<DataGridView>("dataGridView1").Rows[0].Cells[0].Value);
            Assert.Equal("old", Find<DataGridView>("dataGridView2").Rows[0].Cells[0].Value);
            Assert.Equal(1, Find<VScrollBar>("vScrollBar1").Value);
        }

        [Fact]
        public void ImperialLevelsAreShownAndTypedInFeetAndInches()
        {
            File.AppendAllText(Path.Combine(folder, "options.txt"), "UseUSImperialUnitsInInput=TRUE\n");
            Start("point 3000 0 3000");
            Assert.Equal("L1 9'-10 1/8\"", Find<DataGridView>("dataGridView1").Rows[1].Cells[0].Value);
            Click("box_button");
            Assert.Equal("9'-10 1/8\"", Find<TextBox>("freeLevel_textBox").Text);

            var level = Find<TextBox>("freeLevel_textBox");
            Type("freeLevel_textBox_enter", level, "10");
            Assert.Equal(Slab("7", 3048, 2000), Clips());
            Type("freeLevel_textBox_enter", level, "-10");
            Assert.Equal(Slab("7", -3048, 2000), Clips());
            Type("freeLevel_textBox_enter", level, "9'-6 1/2\"");
            Assert.Equal(Slab("7", 2908.3, 2000), Clips());
        }
    }
}
