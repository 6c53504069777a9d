using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using PlatesFromBuiltUpSection;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Plugins;
using Control = System.Windows.Forms.Control;
using TeklaStructures;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PlatesFromBuiltUpSection.Tests
{
    /// <summary>Runs the plug-in the way the host does, on a model folder made in each test.</summary>
    public class PlatesFromBuiltUpSectionTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "plates-" + Guid.NewGuid().ToString("N"));

        public PlatesFromBuiltUpSectionTests()
        {
            Directory.CreateDirectory(folder);
            // As in the README: options.txt names where the texts (.ail) are, and no language, which is then the host's default (English).
            string dll = Path.GetDirectoryName(new Uri(typeof(PlatesFromBuiltUpSectionPlugin).Assembly.CodeBase).LocalPath);
            File.WriteAllLines(Path.Combine(folder, "options.txt"), new[] { "XSDATADIR=" + dll });
            ModelFolder.Open(folder);
        }

        public void Dispose()
        {
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        static string Dll => typeof(PlatesFromBuiltUpSectionPlugin).Assembly.Location;

        /// <summary>A member of the profile from (0, 0, 3000) along X, committed; its id.</summary>
        int Member(string profile, params Point[] polyPoints)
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
            part.PartNumber = new NumberingSeries("B", 10);
            part.AssemblyNumber = new NumberingSeries("A", 20);
            part.Insert();
            part.SetUserProperty("comment", "grid line 1");
            new Model().CommitChanges();
            return part.Identifier.ID;
        }

        /// <summary>Picks the member and the origin point (0, 1000, 0), runs the plug-in and gives the new parts in the order inserted.</summary>
        List<Part> Run(int member, params string[] values)
        {
            File.WriteAllLines(Path.Combine(folder, "picks.txt"), new[] { "object " + member, "point 0 1000 0" });
            ModelFolder.Open(folder);
            PluginRunner.Run(Dll, "Plates from built up section", values, false);
            ModelFolder.Open(folder);
            return new Model().GetModelObjectSelector().GetAllObjects().Cast<ModelObject>()
                .OfType<Part>().Where(p => p.Identifier.ID > member).ToList();
        }

        static IEnumerable<T> All<T>() => new Model().GetModelObjectSelector().GetAllObjects().Cast<ModelObject>().OfType<T>();

        [Fact]
        public void HeaBeamBecomesThreePlatesBesideItAndKeepsTheBoltsOfTheWebOnly()
        {
            int beam = Member("HEA200");
            var bolts = new BoltArray { PartToBeBolted = new Beam { Identifier = new Identifier(beam) }, PartToBoltTo = new Beam { Identifier = new Identifier(beam) },
                FirstPosition = new Point(300, 0, 2950), SecondPosition = new Point(300, 0, 3050), BoltSize = 20 };
            bolts.AddBoltDistX(50);
            bolts.AddBoltDistX(70);
            bolts.AddBoltDistY(60);
            bolts.Insert();
            new Model().CommitChanges();

            List<Part> plates = Run(beam);

            Assert.Equal(new[] { "Top flange", "Web", "Bottom flange" }, plates.Select(p => p.Name));
            Assert.Equal(new[] { "PL200*10", "PL170*6.5", "PL200*10" }, plates.Select(p => p.Profile.ProfileString));
            Assert.All(plates, p => Assert.Equal("B10A20S355J2", p.PartNumber.Prefix + p.PartNumber.StartNumber + p.AssemblyNumber.Prefix + p.AssemblyNumber.StartNumber + p.Material.MaterialString));
            // The picked point shifts the copy: 1000 beside the beam, as long as the beam.
            Beam web = (Beam)plates[1];
            Assert.Equal(new Point(0, 1000, 3000 - 95 + 10), web.StartPoint);
            Assert.Equal(new Point(6000, 1000, 3000 - 95 + 10), web.EndPoint);
            BoltArray copy = All<BoltArray>().Single(b => b.Identifier.ID != bolts.Identifier.ID);
            Assert.Equal(web.Identifier.ID, copy.PartToBeBolted.Identifier.ID);
            Assert.Equal(new[] { 50.0, 70.0 }, new[] { copy.GetBoltDistX(0), copy.GetBoltDistX(1) });
            Assert.False(File.Exists(Path.Combine(folder, "PlatesFromBuiltUpSection_ErrorReport.txt")));
        }

        [Fact]
        public void DialogCarriesEveryAttributeOfThePluginData()
        {
            var fields = typeof(PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData).GetFields()
                .Select(f => f.GetCustomAttribute<StructuresFieldAttribute>().AttributeName).OrderBy(n => n);
            using (var dialog = new Attributes())
            {
                Assert.Equal(fields, dialog.GetValues().Keys.OrderBy(n => n));
                Attributes.ShowMessage("albl_PlateBeams_created");
                Assert.Contains(dialog.Controls.OfType<System.Windows.Forms.Label>(), l => l.Text == "albl_PlateBeams_created");
            }
        }

        [Theory]
        [InlineData("UPN200", "Web=PL177*8.5 Top flange=PL75*11.5 Bottom flange=PL75*11.5")]
        [InlineData("T100", "Web=PL89*11 Top=PL100*11")]
        [InlineData("L100*10", "Long=PL90*10 Short=PL100*10")]
        [InlineData("RHS200*100*8", "Top flange=PL100*8 Left=PL184*8 Right=PL184*8 Bottom=PL100*8")]
        [InlineData("HK500*400", "Top flange=PL400*20 Left=PL460*10 Right=PL460*10 Bottom=PL400*20")]
        public void EachProfileTypeGivesItsPlates(string profile, string expected)
        {
            List<Part> plates = Run(Member(profile));

            Assert.Equal(expected.Count(c => c == '='), plates.Count);
            Assert.Equal(expected, string.Join(" ", plates.Select(p => p.Name + "=" + p.Profile.ProfileString).OrderBy(s => expected.IndexOf(s, StringComparison.Ordinal))));
        }

        [Fact]
        public void TaperedWebIsCutAlongTheSlopingTopFlange()
        {
            List<Part> plates = Run(Member("HI600-400*15*10*250"));

            Beam top = (Beam)plates.Single(p => p.Name == "Top flange");
            Part web = plates.Single(p => p.Name == "Web");
            Assert.Equal("PL570*10", web.Profile.ProfileString);
            Assert.Equal(3000 + 400, top.StartPoint.Z, 6);
            Assert.Equal(3000 + 200, top.EndPoint.Z, 6);
            CutPlane cut = All<CutPlane>().Single();
            Assert.Equal(web.Identifier.ID, cut.Father.Identifier.ID);
        }

        [Fact]
        public void PolyBeamGivesPolyBeamPlatesAlongItsContour()
        {
            List<Part> plates = Run(Member("HEA200", new Point(0, 0, 3000), new Point(3000, 0, 3000), new Point(6000, 0, 3500)));

            Assert.Equal(3, plates.Count);
            Assert.All(plates, p => Assert.Equal(3, ((PolyBeam)p).Contour.ContourPoints.Count));
            Assert.Equal(new[] { "PL170*6.5", "PL200*10", "PL200*10" }, plates.Select(p => p.Profile.ProfileString).OrderBy(s => s));
        }

        [Theory]
        [InlineData("UPN200", Position.RotationEnum.FRONT, Position.PlaneEnum.MIDDLE, Position.DepthEnum.MIDDLE, "Web", -33.25)]
        [InlineData("UPN200", Position.RotationEnum.BACK, Position.PlaneEnum.LEFT, Position.DepthEnum.FRONT, "Web", 66.5)]
        [InlineData("T100", Position.RotationEnum.BELOW, Position.PlaneEnum.LEFT, Position.DepthEnum.BEHIND, "Top", 89)]
        [InlineData("RHS200*100*8", Position.RotationEnum.TOP, Position.PlaneEnum.LEFT, Position.DepthEnum.MIDDLE, "Bottom", -96)]
        [InlineData("RHS200*100*8", Position.RotationEnum.FRONT, Position.PlaneEnum.MIDDLE, Position.DepthEnum.MIDDLE, "Left", -46)]
        public void PolyBeamPlatesLieWhereTheirPartOfTheSectionWas(string profile, Position.RotationEnum rotation, Position.PlaneEnum plane, Position.DepthEnum depth, string plate, double depthOffset)
        {
            Member(profile, new Point(0, 0, 3000), new Point(3000, 0, 3000), new Point(6000, 0, 3500));
            PolyBeam member = All<PolyBeam>().Single();
            member.Position = new Position { Rotation = rotation, Plane = plane, Depth = depth, PlaneOffset = 10 };
            member.Modify();
            new Model().CommitChanges();

            Position placed = Run(member.Identifier.ID).Single(p => p.Name == plate).Position;

            Assert.Equal(new[] { 10, depthOffset }, new[] { placed.PlaneOffset, placed.DepthOffset });
        }

        [Fact]
        public void DimensionOrderPrefixAndCopySwitchesFollowTheDialog()
        {
            int beam = Member("HEA200");

            List<Part> plates = Run(beam, "PlateDimensionOrder=1", "profilePrefix=FL", "Guid=0", "partMark=0", "AllUda=1", "IWebPrefix=W", "IWebStartNo=5");

            Assert.Equal(new[] { "FL10*200", "FL6.5*170", "FL10*200" }, plates.Select(p => p.Profile.ProfileString));
            Assert.Equal("W5", plates[1].PartNumber.Prefix + plates[1].PartNumber.StartNumber);
            string guid = "", mark = "", comment = "";
            Assert.True(plates[0].GetUserProperty("GUID", ref guid));
            Assert.Equal(All<Beam>().Single(b => b.Identifier.ID == beam).Identifier.GUID.ToString(), guid);
            Assert.True(plates[0].GetUserProperty("Part Mark", ref mark));
            Assert.False(plates[0].GetUserProperty("comment", ref comment));
        }

        /// <summary>Shows the dialog through the host on the member's picks; act runs on the open form, whose buttons are OK, Apply, Modify, Get, On/Off, Cancel.</summary>
        List<string> WithDialog(int member, Action<Attributes, Control.ControlCollection> act)
        {
            File.WriteAllLines(Path.Combine(folder, "picks.txt"), new[] { "object " + member, "point 0 1000 0" });
            ModelFolder.Open(folder);
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = System.Windows.Forms.Application.OpenForms.OfType<Attributes>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                act(form, form.Controls.OfType<System.Windows.Forms.FlowLayoutPanel>().Single().Controls);
                form.Close();
            };
            timer.Start();
            List<string> lines = PluginRunner.Run(Dll, "Plates from built up section", new string[0], true);
            ModelFolder.Open(folder);
            return lines;
        }

        static void Click(Control.ControlCollection buttons, int i) => ((System.Windows.Forms.Button)buttons[i]).PerformClick();

        [Fact]
        public void DialogApplyWithTheListsUntouchedRunsWithTheDefaults()
        {
            int beam = Member("HEA200");

            WithDialog(beam, (form, buttons) => Click(buttons, 1));

            List<Part> plates = All<Part>().Where(p => p.Identifier.ID > beam).ToList();
            Assert.Equal(new[] { "PL200*10", "PL170*6.5", "PL200*10" }, plates.Select(p => p.Profile.ProfileString));
            string comment = "";
            Assert.True(plates[0].GetUserProperty("comment", ref comment));
        }

        [Fact]
        public void DialogGetAndModifyRunTheSelectedRunAgainOnItsInput()
        {
            int beam = Member("HEA200");
            List<int> old = Run(beam, "PlateDimensionOrder=0").Select(p => p.Identifier.ID).ToList();
            File.WriteAllText(Path.Combine(folder, "selection.txt"), All<Component>().Single().Identifier.ID.ToString());
            string got = null;

            WithDialog(beam, (form, buttons) =>
            {
                Click(buttons, 3);
                got = form.GetValues()["PlateDimensionOrder"];
                form.SetValues(new Dictionary<string, string> { ["PlateDimensionOrder"] = "1" });
                Click(buttons, 2);
            });

            List<Part> plates = All<Part>().Where(p => p.Identifier.ID > beam).ToList();
            Assert.Equal("0", got);
            Assert.Equal(new[] { "PL10*200", "PL6.5*170", "PL10*200" }, plates.Select(p => p.Profile.ProfileString));
            Assert.Empty(plates.Select(p => p.Identifier.ID).Intersect(old));
            Assert.Equal(new Point(0, 1000, 3000 - 95 + 10), ((Beam)plates[1]).StartPoint);
        }

        [Fact]
        public void ASetSavedFromTheBarIsListedAndChoosingItBringsItsValuesBack()
        {
            object listed = null;
            string loaded = null;

            WithDialog(Member("HEA200"), (form, buttons) =>
            {
                var bar = form.Controls.OfType<Tekla.Structures.Dialog.UIControls.CustomSaveLoad>().Single();
                var list = (System.Windows.Forms.ComboBox)bar.Controls.Find("comboBoxFileList", true).Single();
                Action<string> click = handler => bar.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bar, new object[] { null, EventArgs.Empty });
                form.SetValues(new Dictionary<string, string> { ["IWebName"] = "SAVED" });
                list.Text = "mine";
                click("OnSaveClicked");
                listed = list.Items.Cast<object>().SingleOrDefault();
                form.SetValues(new Dictionary<string, string> { ["IWebName"] = "CHANGED" });
                list.SelectedItem = listed;
                click("OnLoadClicked");
                loaded = form.GetValues()["IWebName"];
            });

            Assert.Equal("mine", listed);
            Assert.Equal("SAVED", loaded);
        }

        [Fact]
        public void WebToFlangeWeldsTakeTheirSizesFromTheWeldAttributeFile()
        {
            Directory.CreateDirectory(ModelFolder.AttributesFolder);
            File.WriteAllText(Path.Combine(ModelFolder.AttributesFolder, "fillet6.wld"), "w_Size 6\nw_Size2 6\n");

            List<Part> plates = Run(Member("HEA200"), "weld=0", "weldsAttributes=fillet6");

            Assert.Equal(new[] { plates[1].Identifier.ID + "-" + plates[0].Identifier.ID + " 6/6", plates[1].Identifier.ID + "-" + plates[2].Identifier.ID + " 6/6" },
                All<Weld>().Select(w => w.MainObject.Identifier.ID + "-" + w.SecondaryObject.Identifier.ID + " " + w.SizeAbove + "/" + w.SizeBelow));
        }

        [Fact]
        public void AllUdasAreCopiedByDefaultAndAnUnsupportedProfileMakesNothing()
        {
            string comment = "";
            Assert.True(Run(Member("HEA200"))[0].GetUserProperty("comment", ref comment));
            Assert.Equal("grid line 1", comment);

            Assert.Empty(Run(Member("PL20*200")));
        }
    }
}
