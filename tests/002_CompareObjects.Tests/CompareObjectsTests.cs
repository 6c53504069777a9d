using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CompareObjects.UI;
using Tekla.Structures;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CompareObjects.Tests
{
    /// <summary>Runs the compare window on a model folder made in each test, as the user clicks it.</summary>
    public class CompareObjectsTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "compare-" + Guid.NewGuid().ToString("N"));
        DiaMain form;

        public void Dispose()
        {
            form?.Dispose();
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        /// <summary>Opens a model of these objects (JSON) with this selection and options, and shows the window.</summary>
        DiaMain Start(string selection, string options, params string[] objects)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "model.json"), "{\"NextId\": 20, \"Objects\": [" + string.Join(",", objects) + "]}");
            File.WriteAllText(Path.Combine(folder, "selection.txt"), selection);
            File.WriteAllText(Path.Combine(folder, "options.txt"), options);
            ModelFolder.Open(folder);
            form = new DiaMain();
            form.Show();
            return form;
        }

        static string Beam(int id, string profile, double x0, double y0, double x1, string udas) =>
            "{\"$type\": \"Model.Beam\", \"Identifier\": {\"ID\": " + id + "}, \"Name\": \"BEAM\", \"Profile\": {\"ProfileString\": \"" + profile + "\"}," +
            " \"Material\": {\"MaterialString\": \"S355JR\"}, \"StartPoint\": {\"X\": " + x0 + ", \"Y\": " + y0 + ", \"Z\": 0}," +
            " \"EndPoint\": {\"X\": " + x1 + ", \"Y\": " + y0 + ", \"Z\": 0}, \"UserProperties\": {" + udas + "}}";

        static string Plate(int id) =>
            "{\"$type\": \"Model.ContourPlate\", \"Identifier\": {\"ID\": " + id + "}, \"Profile\": {\"ProfileString\": \"PL10\"}}";

        static string Assembly(int id, int main, int secondary) =>
            "{\"$type\": \"Model.Assembly\", \"Identifier\": {\"ID\": " + id + "}, \"MainPartId\": " + main + ", \"PartIds\": [" + main + ", " + secondary + "]}";

        T Find<T>(string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        void Compare() => Find<Button>("btn_Refresh").PerformClick();

        static IEnumerable<TreeNode> All(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));

        /// <summary>The rows of a tree, "text" or "text*" when painted red.</summary>
        List<string> Rows(string tree) =>
            All(Find<TreeView>(tree).Nodes).Select(n => n.Text + (n.ForeColor == System.Drawing.Color.Red ? "*" : "")).ToList();

        string Status => ((StatusStrip)Find<StatusStrip>("statusStrip1")).Items[0].Text;

        [Fact]
        public void CompareShowsBothBeamsAndPaintsTheirDifferences()
        {
            Start("1 2", "", Beam(1, "HEA200", 0, 0, 6000, "\"USER_FIELD_1\": \"north\""), Beam(2, "HEA300", 0, 6000, 6000, "\"USER_FIELD_1\": \"south\""));
            form.HideUdasThatDoNotAffectNumbering = false;
            Compare();

            List<string> left = Rows("treeView1"), right = Rows("treeView2");
            Assert.Equal("Beam:  (1)", left[0]);
            Assert.Equal("Beam:  (2)", right[0]);
            Assert.Contains("PROFILE: HEA200*", left);
            Assert.Contains("PROFILE: HEA300*", right);
            Assert.Contains("HEIGHT: 290*", right);
            Assert.Contains("USER_FIELD_1: south*", right);
            Assert.Contains("LENGTH: 6000", left);
            Assert.Contains("MATERIAL: S355JR", right);
            Assert.Equal("Parts are the same: False", Status);

            // A click on a row selects its object in the model.
            typeof(DiaMain).GetMethod("SelectTreeItemInModel", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { Find<TreeView>("treeView2").Nodes[0] });
            Assert.Equal("2", File.ReadAllText(Path.Combine(folder, "selection.txt")).Trim());
        }

        [Fact]
        public void PartPositionsAndValuesInParenthesesAreComparedWhole()
        {
            Start("1 2", "", Beam(1, "HEA200", 0, 0, 6000, "\"PART_POS\": \"B1\", \"USER_FIELD_1\": \"x (north)\""),
                Beam(2, "HEA200", 0, 900, 6000, "\"PART_POS\": \"B2\", \"USER_FIELD_1\": \"x (south)\""));
            form.HideUdasThatDoNotAffectNumbering = false;
            Compare();

            List<string> right = Rows("treeView2");
            Assert.Equal("Beam: B2 (2)", right[0]);
            Assert.Contains("USER_FIELD_1: x (south)*", right);
        }

        [Fact]
        public void OnlyTwoObjectsOfOneTypeAreCompared()
        {
            Start("1 2", "", Beam(1, "HEA200", 0, 0, 6000, ""), Plate(2));
            string message = null;
            // The refusal is a message box: read and close it.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                {
                    message = (string)open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(open);
                    open.Close();
                }
            };
            timer.Start();
            Compare();
            timer.Stop();
            Assert.Contains("You must select two parts/assemblies first", message);
            Assert.Empty(Find<TreeView>("treeView1").Nodes);

            // Three selected objects are not compared either, and say nothing.
            File.WriteAllText(Path.Combine(folder, "selection.txt"), "1 1 2");
            Compare();
            Assert.Empty(Find<TreeView>("treeView1").Nodes);

            // Two beams of the same profile and attributes are the same part.
            File.WriteAllText(Path.Combine(folder, "model.json"), "{\"NextId\": 3, \"Objects\": [" + Beam(1, "HEA200", 0, 0, 6000, "") + "," + Beam(2, "HEA200", 0, 900, 6000, "") + "]}");
            ModelFolder.Open(folder);
            File.WriteAllText(Path.Combine(folder, "selection.txt"), "1 2");
            Compare();
            Assert.DoesNotContain(Rows("treeView1"), r => r.EndsWith("*"));
            Assert.Equal("Parts are the same: True", Status);
        }

        [Fact]
        public void UdasThatDoNotAffectNumberingAreHiddenWhenAsked()
        {
            string udas1 = "\"USER_FIELD_1\": \"north\", \"COMMENT\": \"checked\", \"NOT_IN_CATALOG\": \"a\"";
            string udas2 = "\"USER_FIELD_1\": \"north\", \"COMMENT\": \"to check\", \"NOT_IN_CATALOG\": \"b\"";
            Start("1 2", "", Beam(1, "HEA200", 0, 0, 6000, udas1), Beam(2, "HEA200", 0, 900, 6000, udas2));

            form.HideUdasThatDoNotAffectNumbering = true;
            Compare();
            List<string> rows = Rows("treeView2");
            Assert.Contains("USER_FIELD_1: north", rows);
            Assert.Contains("NOT_IN_CATALOG: b*", rows);
            Assert.DoesNotContain(rows, r => r.StartsWith("COMMENT"));

            form.HideUdasThatDoNotAffectNumbering = false;
            Compare();
            Assert.Contains("COMMENT: to check*", Rows("treeView2"));
        }

        static void SetGeneralRoundPlaces(int places)
        {
            Type settings = typeof(DiaMain).Assembly.GetType("CompareObjects.Properties.Settings");
            object current = settings.GetProperty("Default").GetValue(null);
            settings.GetProperty("GeneralRoundPlaces").SetValue(current, places);
        }

        [Fact]
        public void ImperialModelsShowFeetAndInchesAndRoundedValues()
        {
            string udas = "\"CAMBER\": 12.34567";
            Start("1 2", "XS_IMPERIAL=1\n", Beam(1, "HEA200", 0, 0, 6000, udas), Beam(2, "HEA300", 0, 900, 6000, udas));
            Compare();
            List<string> rows = Rows("treeView1");
            Assert.Contains("LENGTH: 19'8\"1/4", rows);
            Assert.Contains("CAMBER: 12.346", rows);

            // The rounding places come from the settings; metric values are shown as read.
            SetGeneralRoundPlaces(1);
            try
            {
                form.Dispose();
                form = new DiaMain();
                form.Show();
                Compare();
                Assert.Contains("CAMBER: 12.3", Rows("treeView1"));
                File.WriteAllText(Path.Combine(folder, "options.txt"), "");
                ModelFolder.Open(folder);
                Compare();
                Assert.Contains("CAMBER: 12.34567", Rows("treeView1"));
            }
            finally
            {
                SetGeneralRoundPlaces(-1);
            }
        }

        [Fact]
        public void AboutShowsTheDayTheProgramWasBuilt()
        {
            Start("", "");
            string about = null;
            // Help -> About is modal: read its text and close it.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (DiaAbout open in Application.OpenForms.OfType<DiaAbout>().ToList())
                {
                    about = open.Controls.OfType<Label>().Single().Text;
                    open.Close();
                }
            };
            timer.Start();
            ((ToolStripMenuItem)typeof(DiaMain).GetField("mnu_About", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).PerformClick();
            timer.Stop();
            Assert.Contains("Built: " + File.GetLastWriteTime(typeof(DiaMain).Assembly.Location).ToString("d/M/yyyy "), about);
        }

        [Fact]
        public void SecondaryPartsShowTheirPositionRelativeToTheMainPart()
        {
            Start("3 6", "",
                Beam(1, "HEA200", 0, 0, 6000, ""), Beam(2, "HEA200", 1000, 0, 2000, ""), Assembly(3, 1, 2),
                Beam(4, "HEA200", 0, 5000, 6000, ""), Beam(5, "HEA200", 1500, 5000, 3000, ""), Assembly(6, 4, 5));
            Compare();
            List<string> left = Rows("treeView1"), right = Rows("treeView2");
            Assert.Equal("Assembly:  (3)", left[0]);
            Assert.Contains("Relative Position: -1000,-95,-100*", left);
            Assert.Contains("Relative Position: -1500,-95,-100*", right);
            Assert.Equal("Assemblies are the same: False", Status);
        }
    }
}
