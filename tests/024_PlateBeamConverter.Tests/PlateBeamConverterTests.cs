using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PlateBeamConverter.Tests
{
    /// <summary>Starts the conversion from the program's window, on a model folder made in each test.</summary>
    public class PlateBeamConverterTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "platebeam-" + Guid.NewGuid().ToString("N"));

        public PlateBeamConverterTests()
        {
            Directory.CreateDirectory(folder);
            ModelFolder.Open(folder);
        }

        public void Dispose()
        {
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        static IEnumerable<T> All<T>() => new Model().GetModelObjectSelector().GetAllObjects().Cast<ModelObject>().OfType<T>();

        /// <summary>A member of the profile from (0, 0, 3000) along X (or along the points, a polybeam), committed; its id.</summary>
        static int Member(string profile, params Point[] polyPoints)
        {
            Part part;
            if (polyPoints.Length == 0)
                part = new Beam(new Point(0, 0, 3000), new Point(6000, 0, 3000));
            else
            {
                var poly = new PolyBeam();
                foreach (Point p in polyPoints) poly.AddContourPoint(new ContourPoint(p, null));
                part = poly;
            }
            part.Profile.ProfileString = profile;
            part.Material.MaterialString = "S355J2";
            part.Insert();
            new Model().CommitChanges();
            return part.Identifier.ID;
        }

        /// <summary>Selects the members, sets the window's values, presses Start and reopens the saved model.</summary>
        static void Convert(IEnumerable<int> members, params string[] values)
        {
            File.WriteAllText(Path.Combine(ModelFolder.Path, "selection.txt"), string.Join(" ", members));
            using (var window = new Attributes())
            {
                window.Show();
                Application.DoEvents();
                window.SetValues(values.ToDictionary(v => v.Split('=')[0], v => v.Split('=')[1]));
                var start = (Button)window.Controls.OfType<CustomStartCancel>().Single().Controls.Find("okButton", true)[0];
                start.PerformClick();
            }
            ModelFolder.Open(ModelFolder.Path);
        }

        [Fact]
        public void ExampleBeamBecomesPlatesInPlaceWithItsBoltsWeldsAndComponentObjects()
        {
            foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "../../../../024_PlateBeamConverter/example")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            ModelFolder.Open(folder);
            Convert(new[] { 1 });

            Assert.DoesNotContain(All<Beam>(), b => b.Identifier.ID == 1);
            List<Beam> plates = All<Beam>().Where(b => b.Identifier.ID > 7).ToList();
            Assert.Equal(new[] { "albl_Top_flange PL200*10 3095", "albl_Web PL170*6.5 2915", "albl_Botton_flange PL200*10 2905" },
                plates.Select(p => p.Name + " " + p.Profile.ProfileString + " " + p.StartPoint.Z));
            Assert.All(plates, p => Assert.Equal(6000, p.EndPoint.X - p.StartPoint.X));
            string comment = "";
            Assert.True(plates[1].GetUserProperty("comment", ref comment));
            Assert.Equal("grid line 1", comment);
            // The fin plate's bolts now bolt it to the web; the end plate's weld is a polygon weld on the web.
            BoltGroup bolts = All<BoltGroup>().Single();
            Assert.Equal(new[] { 5, 4, plates[1].Identifier.ID }, new[] { bolts.Identifier.ID, bolts.PartToBeBolted.Identifier.ID, bolts.PartToBoltTo.Identifier.ID });
            PolygonWeld weld = All<PolygonWeld>().Single();
            Assert.Equal(new[] { plates[1].Identifier.ID, 2 }, new[] { weld.MainObject.Identifier.ID, weld.SecondaryObject.Identifier.ID });
            Assert.Empty(All<Weld>());
            // The stiffener of the exploded component stays on its own.
            Assert.Empty(All<Component>());
            Assert.Null(All<Beam>().Single(b => b.Name == "STIFFENER").GetFatherComponent());
        }
    

        [Theory]
        [InlineData("UPN200", "albl_Top_flange=PL75*11.5 albl_Web=PL177*8.5 albl_Botton_flange=PL75*11.5")]
        [InlineData("T100", "albl_Top=PL100*11 albl_Web=PL89*11")]
        [InlineData("L100*10", "albl_Long=PL90*10 albl_Short=PL100*10")]
        [InlineData("RHS200*100*8", "albl_Top_flange=PL100*8 albl_Left=PL184*8 albl_Right=PL184*8 albl_Botton=PL100*8")]
        [InlineData("HK500*400", "albl_Top_flange=PL400*20 albl_Left=PL460*10 albl_Right=PL460*10 albl_Botton=PL400*20")]
        public void EachProfileBecomesItsPlatesAndTheMemberIsDeleted(string profile, string plates)
        {
            int member = Member(profile);
            Convert(new[] { member });

            Assert.Equal(plates, string.Join(" ", All<Beam>().Select(p => p.Name + "=" + p.Profile.ProfileString)));
        }

        [Theory]
        [InlineData("UPN200", "FRONT MIDDLE MIDDLE", "albl_Web", -33.25)]
        [InlineData("T100", "BELOW MIDDLE BEHIND", "albl_Top", 89)]
        [InlineData("RHS200*100*8", "TOP LEFT MIDDLE", "albl_Botton", -96)]
        public void PolyBeamPlatesLieWhereTheirPartOfTheSectionWas(string profile, string rotationPlaneDepth, string plate, double depthOffset)
        {
            Member(profile, new Point(0, 0, 3000), new Point(3000, 0, 3000), new Point(6000, 0, 3500));
            PolyBeam member = All<PolyBeam>().Single();
            string[] names = rotationPlaneDepth.Split(' ');
            member.Position.Rotation = (Position.RotationEnum)Enum.Parse(typeof(Position.RotationEnum), names[0]);
            member.Position.Plane = (Position.PlaneEnum)Enum.Parse(typeof(Position.PlaneEnum), names[1]);
            member.Position.Depth = (Position.DepthEnum)Enum.Parse(typeof(Position.DepthEnum), names[2]);
            member.Position.PlaneOffset = 10;
            member.Modify();

            Convert(new[] { member.Identifier.ID });

            Position placed = All<PolyBeam>().Single(p => p.Name == plate).Position;
            Assert.Equal(10, placed.PlaneOffset, 6);
            Assert.Equal(depthOffset, placed.DepthOffset, 6);
        }

        [Fact]
        public void BoxGirderPolyBeamBecomesFourPolyBeamPlatesNumberedFromTheBoxTab()
        {
            int member = Member("HK500*400", new Point(0, 0, 3000), new Point(3000, 0, 3000), new Point(6000, 0, 3500));
            Convert(new[] { member }, "BTopName=DECK", "BTopPartMarkPrefix=BT", "BTopPartStartNumber=7", "AssemblyMarkPrefix=G", "AssemblyStartNumber=3");

            // Part 015's box-girder builder makes them along the polybeam's three points.
            Assert.Equal("albl_Botton=PL400*20 P1 G3 3 DECK=PL400*20 BT7 G3 3 albl_Right=PL460*10 P1 G3 3 albl_Left=PL460*10 P1 G3 3", string.Join(" ", All<PolyBeam>().Select(p => p.Name + "=" + p.Profile.ProfileString + " " + p.PartNumber.Prefix + p.PartNumber.StartNumber + " " + p.AssemblyNumber.Prefix + p.AssemblyNumber.StartNumber + " " + p.Contour.ContourPoints.Count)));
        }

        [Fact]
        public void WeldYesWeldsTheWebToBothFlangesWithTheWeldAttributes()
        {
            Directory.CreateDirectory(ModelFolder.AttributesFolder);
            File.WriteAllText(Path.Combine(ModelFolder.AttributesFolder, "fillet6.wld"), "w_Size 6\nw_Size2 6\n");
            Convert(new[] { Member("HEA200") }, "WeldYesNo=0", "WeldAttributes=fillet6");

            List<int> plates = All<Beam>().Select(p => p.Identifier.ID).ToList();
            Assert.Equal(new[] { plates[1] + "-" + plates[0] + " 6/6", plates[1] + "-" + plates[2] + " 6/6" },
                All<Weld>().Select(w => w.MainObject.Identifier.ID + "-" + w.SecondaryObject.Identifier.ID + " " + w.SizeAbove + "/" + w.SizeBelow));
        }

        [Fact]
        public void ASetThatCanNotBeReadIsReportedInTheProgramsWords()
        {
            // The program adds its texts (<program>.ail beside it) to the host's, as PlateBeamConverter.exe does.
            Tekla.Structures.TeklaStructures.Environment.LoadLocalizationFile("PlateBeamConverter.ail");
            string message = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => !(f is Attributes)).ToList())
                {
                    message = (string)open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(open);
                    open.Close();
                }
            };
            using (var window = new Attributes())
            {
                window.Show();
                Application.DoEvents();
                var saveLoad = window.Controls.OfType<CustomSaveLoad>().Single();
                var list = (ComboBox)saveLoad.Controls.Find("comboBoxFileList", true)[0];
                list.SelectedIndex = list.Items.Add("mine");
                timer.Start();
                typeof(CustomSaveLoad).GetMethod("OnLoadClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(saveLoad, new object[] { null, EventArgs.Empty });
                timer.Stop();
            }
            Assert.StartsWith("The file could not be read mine", message);
        }

        [Fact]
        public void UnsupportedProfileStaysAndIsReported()
        {
            int member = Member("D200");
            Convert(new[] { member });

            Assert.Equal(new[] { member }, All<Beam>().Select(b => b.Identifier.ID));
            string report = File.Exists(folder + "\\PlateBeamConverter_ErrorReport.txt") ? folder + "\\PlateBeamConverter_ErrorReport.txt" : Path.Combine(folder, "PlateBeamConverter_ErrorReport.txt");
            Assert.Equal(new[] { "PlateBeamConverter:", "", "albl_Selected_part_with_ID" + member + "albl_is_not_I_U_C_M_L_or_T_profile_type" }, File.ReadAllLines(report));
        }
    }
}
