using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tekla.Structures;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.India.Common;
using Tekla.Structures.India.Common.Drawing;
using Tekla.Structures.India.Common.Localization;
using Tekla.Structures.India.Common.Modelling;
using Xunit;
using TSM = Tekla.Structures.Model;

namespace TeklaStructuresIndiaCommon.Tests
{
    /// <summary>The library's calls on an open model folder: modelling wrappers, drawing cut lines, environment files, localisation.</summary>
    public class ModelTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "india-" + Guid.NewGuid().ToString("N"));

        public ModelTests()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "options.txt"), new[] { "XSDATADIR=" + folder + "/data", "XS_DIR=" + folder + "/program", "XS_LANGUAGE=GERMAN" });
            ModelFolder.Open(folder);
        }

        public void Dispose()
        {
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        static TSM.Beam Beam(double x0, double x1)
        {
            var beam = new TSM.Beam(new Point(x0, 0, 0), new Point(x1, 0, 0)) { Profile = { ProfileString = "HEA200" } };
            beam.Insert();
            return beam;
        }

        [Fact]
        public void ModellingWrappersInsertPlatesAndBolts()
        {
            var attributes = new PartAttributes { Name = "CLEAT", Material = "S355", Label = "C1" };
            var beamPlate = new BeamPlateBase(attributes, "PL", 10, 200) { StartPoint = new Point(0, 0, 0), EndPoint = new Point(500, 0, 0) };
            Assert.True(beamPlate.Insert());
            Assert.Equal("PL10*200", beamPlate.Part.Profile.ProfileString);
            Assert.True(beamPlate.SetTag("T1"));

            var contour = new TSM.Contour();
            foreach (var p in new[] { new Point(0, 0, 0), new Point(300, 0, 0), new Point(300, 300, 0) })
                contour.AddContourPoint(new TSM.ContourPoint(p, null));
            var plate = new ContourPlateBase(attributes, "PL", 12) { Contour = contour };
            Assert.True(plate.Insert());
            plate.SetAttributes();
            Assert.Equal("PL12", plate.Part.Profile.ProfileString);

            var bolts = new BoltXY(new List<double> { 50, 150 }, new List<double> { 0, 0 }, beamPlate.Part, plate.Part,
                new Point(0, 0, 0), new Point(500, 0, 0), 20);
            Assert.True(bolts.Insert());
            var inserted = ModelFolder.Changes.ToList();
            Assert.Contains(inserted, c => c.StartsWith("inserted Beam") && c.Contains("name=CLEAT") && c.Contains("material=S355"));
            Assert.Contains(inserted, c => c.StartsWith("inserted BoltXYList") && c.Contains("type=BOLT_TYPE_WORKSHOP") && c.Contains("x=50 150"));
            string tag = "";
            beamPlate.Part.GetUserProperty("Part Tag", ref tag);
            Assert.Equal("T1", tag);

            Assert.False(new BoltXY(new Point(0, 0, 0), null, plate.Part, new Point(), new Point(1, 0, 0), 20).Insert());
        }

        [Fact]
        public void CutLinesFollowTheViewEdgesAndBreakLinesTakeThePartColour()
        {
            TSM.Beam beam = Beam(-500, 1500);
            var view = new View
            {
                ViewCoordinateSystem = new CoordinateSystem(new Point(), new Vector(1, 0, 0), new Vector(0, 0, 1)),
                DisplayCoordinateSystem = new CoordinateSystem(new Point(), new Vector(1, 0, 0), new Vector(0, 0, 1)),
                RestrictionBox = new AABB(new Point(0, -500, -500), new Point(1000, 500, 500)),
                Attributes = { Scale = 20 }
            };
            view.Insert();
            var part = new Tekla.Structures.Drawing.Part(view, beam.Identifier);
            part.Attributes.VisibleLines.Color = DrawingColors.Red;
            part.Insert();

            List<LineSegment> cuts = DrawingGeometry.GetCutLines(view, beam, new TSM.Model(), PartFaceType.Front, AlignmentType.Horizontal);
            Assert.Equal(2, cuts.Count);
            Assert.Equal(new Point(0, -95, 0), cuts[0].Point1);
            Assert.Equal(new Point(0, 95, 0), cuts[0].Point2);
            Assert.Equal(new Point(1000, 95, 0), cuts[1].Point2);
            Assert.Empty(DrawingGeometry.GetCutLines(view, Beam(2000, 3000), new TSM.Model(), PartFaceType.Front, AlignmentType.Horizontal));

            DrawingGeometry.CreateCutLines(view, cuts.Take(1).ToList());
            DrawingObjectEnumerator lines = view.GetAllObjects(new[] { typeof(Polyline) });
            Assert.True(lines.MoveNext());
            var zigzag = (Polyline)lines.Current;
            Assert.Equal(DrawingColors.Red, zigzag.Attributes.Line.Color);
            Assert.Equal(new[] { new Point(0, -158.5, 0), new Point(0, -38.1, 0), new Point(63.5, 0, 0), new Point(-63.5, 0, 0), new Point(0, 38.1, 0), new Point(0, 158.5, 0) }, zigzag.Points);

            Assert.Equal(beam.Identifier.ID, Tekla.Structures.India.Common.Drawing.General.GetModelPart(part).Identifier.ID);
            Assert.Equal(new Point(-1, 0, 0), Tekla.Structures.India.Common.Drawing.General.GetDimensionVectorBasedOnSide(Side.Left));
        }

        [Fact]
        public void EnvironmentFilesAreCopiedIntoTheModelOnce()
        {
            Directory.CreateDirectory(folder + "/data/environments/common/system");
            File.WriteAllText(folder + "/data/environments/common/system/rules.dat", "system");
            var model = new TSM.Model();
            Assert.True(TSFileAccess.CopyAttributeFileToModel(model, "rules.dat", out string copy));
            Assert.Equal("system", File.ReadAllText(copy));
            File.WriteAllText(copy, "edited");
            Assert.True(TSFileAccess.CopyAttributeFileToModel(model, "rules.dat", out copy));
            Assert.Equal("edited", File.ReadAllText(copy));
            Assert.False(TSFileAccess.CopyAttributeFileToModel(model, "none.dat", out copy));
            Assert.False(TSFileAccess.CopyTemplateFileIntoModel(model, "none.tpl", out copy));
        }

        [Fact]
        public void HelpPointsTheFormAndTheSaveLoadButtonAtTheProgramsHelpFile()
        {
            using (var form = new Tekla.Structures.Dialog.FormBase())
            using (var help = new System.Windows.Forms.HelpProvider())
            {
                var saveLoad = new Tekla.Structures.Dialog.UIControls.SaveLoad();
                HelpFileAccess.SetHelpFileTopic(form, saveLoad, help, "extensions.chm", "chair_bars");
                Assert.Equal(Path.Combine(folder + "/program", "nt\\help\\enu\\", "extensions.chm"), help.HelpNamespace);
                Assert.Equal(help.HelpNamespace, saveLoad.HelpUrl);
                Assert.Equal("chair_bars", help.GetHelpKeyword(form));
            }
        }

        [Fact]
        public void LocalizationPrefersTheExtensionsFolderAndTheSetLanguage()
        {
            string fallback = LocalizationTools.GetLocalizationFileFullName("ChairBars", "ChairBars");
            Assert.Equal(Path.Combine(folder + "/program", "messages\\DotAppsStrings\\ChairBars.ail"), fallback);
            Directory.CreateDirectory(folder + "/data/Environments/common/extensions/ChairBars");
            File.WriteAllLines(folder + "/data/Environments/common/extensions/ChairBars/ChairBars.ail", new[] { "[enu]", "albl_Pick=Pick", "[deu]", "albl_Pick=Wählen" });
            LocalizationTools.LocalizationFileName = LocalizationTools.GetLocalizationFileFullName("ChairBars", "ChairBars");
            Assert.Equal("Wählen", LocalizationTools.Localization.GetText("albl_Pick"));
            Assert.Equal("deu", LocalizationTools.GetLocalizationShortLanguage());
        }
    }
}
