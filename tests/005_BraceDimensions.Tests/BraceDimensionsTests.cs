using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BraceDimensions.ModelLogic;
using BraceDimensions.ModelLogic.BraceDims;
using BraceDimensions.ViewModel;
using Tekla.Structures;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Xunit;
using Beam = Tekla.Structures.Model.Beam;
using BoltArray = Tekla.Structures.Model.BoltArray;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BraceDimensions.Tests
{
    using View = Tekla.Structures.Drawing.View;

    /// <summary>
    /// The jobs run as MainViewModel's commands run them: a BraceDimensionHandler with the profile
    /// "BraceDimSettings" (MainViewModel itself can't load under Mono: its ParentWindow is a WPF
    /// Window). The example model is a brace L100*100*10 from (0,0,0) to (3000,0,4000), two bolts at
    /// each end, seen in a front view (view X = global X, view Y = global Z).
    /// </summary>
    public class BraceDimensionsTests
    {
        static readonly string Example = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../005_BraceDimensions/example");
        readonly string folder = Path.Combine(Path.GetTempPath(), "braces_" + Guid.NewGuid().ToString("N"));

        public BraceDimensionsTests()
        {
            foreach (string file in Directory.GetFiles(Example, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(folder, file.Substring(Example.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Open();
        }

        void Open()
        {
            ModelFolder.Open(folder);
            SavedSettingDatabase.Instance.SavedSettingCollection = null;
        }

        static SavedSetting CurrentSetting => SavedSettingDatabase.Instance.GetSettingByName(Constants.DefaultSettingFileName) ?? new SavedSetting();

        static View View => (View)DrawingInput.ActiveDrawing.GetSheet().GetViews().Cast<DrawingObject>().First();

        static List<DrawingObject> Dimensions(string style = null) => View.GetAllObjects(typeof(DimensionSetBase), typeof(AngleDimension)).Cast<DrawingObject>()
            .Where(d => style == null || Uda(d, "BraceDimStyle") == style).ToList();

        static string Uda(DrawingObject o, string name)
        {
            string value = "";
            o.GetUserProperty(name, ref value);
            return value;
        }

        static string Points(DrawingObject set) => string.Join("; ", ((StraightDimensionSet)set).Points.Select(p => p.ToString()));

        static Beam Brace(int id)
        {
            var brace = new Beam();
            brace.Identifier.ID = id;
            brace.Select();
            return brace;
        }

        [Fact]
        public void Style1_overall_dimension_on_the_top_face_between_the_brace_ends()
        {
            new BraceDimensionHandler().CreateDim1(CurrentSetting, true);

            var set = (StraightDimensionSet)Dimensions().Single();
            Assert.Equal("(0.000, 0.000, 0.000); (3000.000, 4000.000, 0.000)", Points(set));
            Assert.Equal("BraceDimStyle1", Uda(set, "BraceDimStyle"));
            Assert.Equal(Brace(1).Identifier.GUID.ToString(), Uda(set, "ParentGuid"));
            Assert.Equal("brace_overall", set.Attributes.AttributesFile);
            Assert.Equal(DimensionSetBaseAttributes.Placings.Fixed, set.Attributes.Placing.Placing);
            Assert.Equal(0, Vector.Dot(set.UpDirection, new Vector(0.6, 0.8, 0)), 6);
            Assert.Equal(200, set.Distance);
        }

        [Fact]
        public void Style2_dimension_between_the_work_points()
        {
            new BraceDimensionHandler().CreateDim2(CurrentSetting, true);

            var set = (StraightDimensionSet)Dimensions("BraceDimStyle2").Single();
            Assert.Equal("(0.000, 0.000, 0.000); (3000.000, 4000.000, 0.000)", Points(set));
            Assert.Equal("brace_wp", set.Attributes.AttributesFile);
        }

        [Fact]
        public void Style3_brace_angle_to_the_view_x_axis_at_the_middle()
        {
            new BraceDimensionHandler().CreateDim3(CurrentSetting, true);

            var angle = (AngleDimension)Dimensions("BraceDimStyle3").Single();
            Assert.Equal(new Point(1500, 2000, 0), angle.Origin);
            Assert.Equal(new Point(1800, 2400, 0), angle.Point1);
            Assert.Equal(new Point(2000, 2000, 0), angle.Point2);
            Assert.Equal("brace_angle", angle.Attributes.AttributesFile);
        }

        [Fact]
        public void Style4_bolt_chains_at_both_ends_along_and_across_from_the_angle_edge()
        {
            new BraceDimensionHandler().CreateDim4(CurrentSetting, true);

            Assert.Equal(new[]
            {
                "(36.000, 98.000, 0.000); (84.000, 162.000, 0.000); (0.000, 0.000, 0.000)",
                "(2916.000, 3938.000, 0.000); (2868.000, 3874.000, 0.000); (3000.000, 4000.000, 0.000)",
                // across the brace from the angle's edge: the centre-line end moved 50 along -AxisY
                "(36.000, 98.000, 0.000); (84.000, 162.000, 0.000); (40.000, -30.000, 0.000)",
                "(2916.000, 3938.000, 0.000); (2868.000, 3874.000, 0.000); (3040.000, 3970.000, 0.000)",
            }, Dimensions("BraceDimStyle4").Select(Points));
        }

        [Fact]
        public void Create_all_runs_style_4_then_1_2_3_on_one_input_with_shared_offsets()
        {
            File.WriteAllText(Path.Combine(folder, "selection.txt"), "");
            File.WriteAllText(Path.Combine(folder, "picks.txt"), "viewobject 8");
            Open();

            new BraceDimensionHandler().CreateAllDimensions(CurrentSetting);

            Assert.Equal(new[] { "BraceDimStyle4", "BraceDimStyle4", "BraceDimStyle4", "BraceDimStyle4", "BraceDimStyle1", "BraceDimStyle2", "BraceDimStyle3" },
                Dimensions().Select(d => Uda(d, "BraceDimStyle")));
            // style 4 takes 200 (and 150 across), then each style sets its own 200 further out
            Assert.Equal(new double[] { 200, 200, 150, 150, 400, 600 }, Dimensions().OfType<StraightDimensionSet>().Select(s => s.Distance));
        }

        [Fact]
        public void Delete_all_removes_every_tagged_dimension_of_the_drawing_and_keeps_others()
        {
            new BraceDimensionHandler().CreateAllDimensions(CurrentSetting);
            var own = new StraightDimensionSetHandler().CreateDimensionSet(View, new PointList { new Point(0, 0, 0), new Point(1000, 0, 0) },
                new Vector(0, 1, 0), 100, new StraightDimensionSet.StraightDimensionSetAttributes(null));

            BraceDimensionSetBase.PurgeAllDimensions();

            Assert.Equal(own.GetIdentifier().ID, Dimensions().Single().GetIdentifier().ID);
        }

        [Fact]
        public void Options_profile_saved_to_the_model_attributes_is_the_one_the_jobs_use()
        {
            SavedSettingDatabase.Instance.SaveSetting(new SavedSetting { SaveName = Constants.DefaultSettingFileName, Style2Attributes = "shop", FixedPlacement = false });
            Open();

            Assert.Contains("<BraceDimensions", File.ReadAllText(Path.Combine(folder, "attributes", "BraceDimSettings.bdl")));
            new BraceDimensionHandler().CreateDim2(CurrentSetting, true);
            var set = (StraightDimensionSet)Dimensions().Single();
            Assert.Equal("shop", set.Attributes.AttributesFile);
            Assert.Equal(DimensionSetBaseAttributes.Placings.Free, set.Attributes.Placing.Placing);
        }

        [Fact]
        public void Profiles_come_from_every_environment_folder_below_and_the_first_of_a_name_wins()
        {
            Directory.CreateDirectory(Path.Combine(folder, "firm", "braces"));
            File.Copy(Path.Combine(folder, "attributes", "BraceDimSettings.bdl"), Path.Combine(folder, "firm", "BraceDimSettings.bdl"));
            File.WriteAllText(Path.Combine(folder, "firm", "braces", "Shop.bdl"), "<BraceDimensions><SaveName>Shop</SaveName><FixedPlacement>false</FixedPlacement></BraceDimensions>");
            File.WriteAllText(Path.Combine(folder, "options.txt"), "XS_FIRM=firm");
            Open();

            Assert.Equal(new[] { "BraceDimSettings", "Shop" }, SavedSettingDatabase.Instance.SavedSettingCollection.Select(s => s.SaveName));
            Assert.False(SavedSettingDatabase.Instance.GetSettingByName("Shop").FixedPlacement);
        }

        [Fact]
        public void Rerunning_a_style_replaces_only_that_style_of_that_brace()
        {
            var second = new Beam(new Point(5000, 0, 0), new Point(8000, 0, 4000)) { Profile = { ProfileString = "L100*100*10" } };
            second.Insert();
            var part = new Tekla.Structures.Drawing.Part(View, second.Identifier);
            part.Insert();
            File.WriteAllText(Path.Combine(folder, "selection.txt"), "8 " + part.GetIdentifier().ID);

            new BraceDimensionHandler().CreateDim2(CurrentSetting, true);
            new BraceDimensionHandler().CreateDim1(CurrentSetting, true);
            new BraceDimensionHandler().CreateDim1(CurrentSetting, true);

            Assert.Equal(2, Dimensions("BraceDimStyle2").Count);
            var style1 = Dimensions("BraceDimStyle1");
            Assert.Equal(new[] { Brace(1).Identifier.GUID.ToString(), second.Identifier.GUID.ToString() }, style1.Select(d => Uda(d, "ParentGuid")));
            // one run's offsets grow per brace: 200, then 400
            Assert.Equal(new double[] { 200, 400 }, style1.Cast<StraightDimensionSet>().Select(s => s.Distance));
        }

        [Fact]
        public void Bolts_of_one_group_go_to_the_nearer_brace_end()
        {
            var bolts = new BoltArray();
            bolts.Identifier.ID = 4;
            bolts.Select();
            bolts.AddBoltDistX(3000);
            bolts.Modify();
            new Tekla.Structures.Model.Model().CommitChanges();

            new BraceDimensionHandler().CreateDim4(CurrentSetting, true);

            var chains = Dimensions().Take(2).Select(Points).ToList();
            Assert.Equal("(36.000, 98.000, 0.000); (84.000, 162.000, 0.000); (0.000, 0.000, 0.000)", chains[0]);
            Assert.Equal("(1884.000, 2562.000, 0.000); (2916.000, 3938.000, 0.000); (2868.000, 3874.000, 0.000); (3000.000, 4000.000, 0.000)", chains[1]);
        }

        [Fact]
        public void Across_chain_starts_at_the_centre_line_end_unless_the_part_is_an_angle_or_a_tee_facing_the_view()
        {
            File.Delete(Path.Combine(folder, "attributes", "AngleParts.SObjGrp"));
            Open();
            new BraceDimensionHandler().CreateDim4(CurrentSetting, true);
            Assert.EndsWith("(0.000, 0.000, 0.000)", Points(Dimensions()[2]));

            var tees = new SavedSetting { SaveName = Constants.DefaultSettingFileName, TeePartsFilter = "Tees" };
            File.WriteAllText(Path.Combine(folder, "attributes", "Tees.SObjGrp"), "PROFILE=L*");
            new BraceDimensionHandler().CreateDim4(tees, true);
            // probe across the part, lifted 25.4: it leaves the solid at the far edge
            Assert.EndsWith("(-40.000, 30.000, 25.400)", Points(Dimensions()[2]));
        }

        [Fact]
        public void Without_an_open_drawing_a_style_makes_nothing()
        {
            var drawing = DrawingInput.ActiveDrawing;
            new DrawingHandler().CloseActiveDrawing(false);

            new BraceDimensionHandler().CreateDim2(CurrentSetting, true);

            new DrawingHandler().SetActiveDrawing(drawing, false);
            Assert.Empty(Dimensions());
        }

        [Fact]
        public void Without_a_selection_or_a_pick_nothing_is_made()
        {
            File.WriteAllText(Path.Combine(folder, "selection.txt"), "");
            Open();

            new BraceDimensionHandler().CreateDim2(CurrentSetting, true);

            Assert.Empty(Dimensions());
        }

        [Fact]
        public void Template_folders_keep_the_double_backslash_of_a_network_share()
        {
            File.WriteAllText(Path.Combine(folder, "options.txt"), "XS_TEMPLATE_DIRECTORY=\\\\server\\share\\\\templates;C:\\firm\n"
                + "XS_TEMPLATE_DIRECTORY_SYSTEM=\\\\server\\system;\n");
            Open();

            Assert.Equal(new[] { @"\\server\share\templates", @"C:\firm", @"\\server\system" }, Tools.TxModel.TemplateFolders);
        }
    }
}
