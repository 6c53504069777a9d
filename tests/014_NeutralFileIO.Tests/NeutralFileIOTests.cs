using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NeutralFileIO.Data;
using NeutralFileIO.Data.Enums;
using NeutralFileIO.NeutralFileExport;
using NeutralFileIO.NeutralFileImport;
using Tekla.Structures;
using Tekla.Structures.Dialog;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NeutralFileIO.Tests
{
    public class NeutralFileIOTests
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
        static readonly System.Reflection.Assembly Part = typeof(PluginMethods).Assembly;
        static readonly string PartFolder = Path.Combine(Path.GetDirectoryName(new Uri(Part.CodeBase).LocalPath), "../../../../014_NeutralFileIO");

        /// <summary>
        /// Each test starts as the host's first call: the dialogs of an earlier test, made on its thread (which
        /// no longer pumps), are forgotten and no longer listen to the logic's static events, whose Invoke would
        /// wait for that thread forever.
        /// </summary>
        public NeutralFileIOTests()
        {
            foreach (Type type in Part.GetTypes())
                foreach (EventInfo e in type.GetEvents(BindingFlags.Public | BindingFlags.Static))
                    type.GetField(e.Name, Any).SetValue(null, null);
            typeof(PluginMethods).GetField("exportForm", Any).SetValue(null, null);
            typeof(PluginMethods).GetField("importForm", Any).SetValue(null, null);
        }

        /// <summary>A temp model folder holding the given model.json (the example's by default), opened as the host's model.</summary>
        static string Model(string modelJson = null)
        {
            string dir = Path.Combine(Path.GetTempPath(), "014_" + Path.GetRandomFileName().Replace(".", ""));
            Directory.CreateDirectory(dir);
            if (modelJson == null) File.Copy(Path.Combine(PartFolder, "example/model.json"), Path.Combine(dir, "model.json"));
            else File.WriteAllText(Path.Combine(dir, "model.json"), modelJson);
            File.WriteAllText(Path.Combine(dir, "options.txt"), "XS_DIR=" + Path.GetFullPath(PartFolder));
            ModelFolder.Open(dir);
            return dir;
        }

        /// <summary>A file the part names "folder\\name" (a Windows path; Mono keeps the backslash unless MONO_IOMAP is set).</summary>
        static string Written(string folder, string name) =>
            File.Exists(folder + "\\" + name) ? folder + "\\" + name : Path.Combine(folder, name);

        static string EmptyModel() => Model("{\"NextId\": 1, \"Objects\": []}");

        static object Field(object o, string name) => (o as Type ?? o.GetType()).GetField(name, Any).GetValue(o is Type ? null : o);

        static object Call(object o, string method, params object[] args) => (o as Type ?? o.GetType()).GetMethod(method, Any).Invoke(o is Type ? null : o, args);

        /// <summary>Clicks a dialog button (its handler) and pumps the dialog's messages until its worker is done.</summary>
        static void Click(Form form, string handler, string worker, Action then = null)
        {
            Call(form, handler, form, EventArgs.Empty);
            then?.Invoke();
            var w = (BackgroundWorker)Field(form, worker);
            DateTime end = DateTime.Now.AddSeconds(60);
            do Application.DoEvents(); while (w.IsBusy && DateTime.Now < end);
            Application.DoEvents();
        }

        /// <summary>Sets the import dialog's file as the user types it and leaves the box.</summary>
        static Form ImportDialog(string link, string file)
        {
            Assert.Equal(1, PluginMethods.Import(link));
            var form = (Form)Field(typeof(PluginMethods), "importForm");
            ((TextBox)Field(form, "importFileLocation")).Text = file;
            Call(form, "ImportFileLocationLeave", form, EventArgs.Empty);
            return form;
        }

        /// <summary>Both passes the import dialog's worker runs (comparison, then import), with the flags changed in between as in the compare dialog.</summary>
        static void ImportPasses(string file, NeutralFileIOType type, bool atOrigin, Action<Dictionary<string, MemberComparison>> review = null)
        {
            var logic = Part.GetType("NeutralFileIO.NeutralFileImport.NeutralFileImportLogic");
            var import = new TeklaModelImport();
            string log = Path.ChangeExtension(file, null) + "_log.txt";
            Call(logic, "ImportNewModel", atOrigin ? ImportRunType.ComparisonAtOrigin : ImportRunType.ComparisonAtLocation, type, import, null, null, file, false, true, true, log);
            review?.Invoke((Dictionary<string, MemberComparison>)Part.GetType("NeutralFileIO.Tools.ComparisonTools").GetProperty("GuidToComparisonData", Any).GetValue(null));
            Call(logic, "ImportNewModel", atOrigin ? ImportRunType.ImportAtOrigin : ImportRunType.ImportAtLocation, type, import, null, null, file, false, true, true, log);
        }

        static T[] All<T>() where T : ModelObject
        {
            var e = new Model().GetModelObjectSelector().GetAllObjects();
            var list = new List<T>();
            while (e.MoveNext()) if (e.Current is T t) list.Add(t);
            return list.ToArray();
        }

        static Beam BeamNamed(string name) => All<Beam>().Single(b => b.Name == name);

        [Fact]
        public void ExportDialogWritesCxlAnd3dnOfTheModel()
        {
            string dir = Model();
            string name = Path.GetFileName(dir);
            PluginMethods.Export("ExportToTSDCxl");
            var form = (Form)Field(typeof(PluginMethods), "exportForm");
            Click(form, "ExportAllClicked", "exportNeutralFileWorker");
            string cxl = File.ReadAllText(Path.Combine(dir, name + ".cxl"));
            Assert.Contains("<Designer>", cxl);
            Assert.Contains("<SectionSize>HE300A</SectionSize>", cxl);
            Assert.Contains("<MaterialGrade>S355 JR</MaterialGrade>", cxl);
            Assert.Contains("<Polygon>2 3 4 5 </Polygon>", cxl);
            Assert.Contains("<Depth>200</Depth>", cxl);
            Assert.False(File.Exists(Written(dir, name + "_log.txt")));

            PluginMethods.Export("ExportTo3Dn");
            Click(form, "ExportAllClicked", "exportNeutralFileWorker");
            string[] lines = File.ReadAllLines(Path.Combine(dir, name + ".3dn")).Select(l => l.Trim()).ToArray();
            Assert.Equal(2, lines.Count(l => l == "LINEAR MEMBER"));
            Assert.Contains("SIZE = 00000;IPE300", lines);
            Assert.Contains("START/END = 2  3", lines);
            form.Hide();
        }

        [Fact]
        public void ExportDialogEnterExportsToThePathBeingTyped()
        {
            string dir = Model();
            PluginMethods.Export("ExportToTSDCxl");
            var form = (Form)Field(typeof(PluginMethods), "exportForm");
            Call(form, "ExportFileLocationMouseClick", form, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            ((TextBox)Field(form, "exportFileLocation")).Text = Path.Combine(dir, "typed.cxl");
            Click(form, "ExportAllClicked", "exportNeutralFileWorker");
            form.Hide();
            Assert.True(File.Exists(Path.Combine(dir, "typed.cxl")));
        }

        [Fact]
        public void ImportDialogClosedDuringTheComparisonPassImportsNothing()
        {
            Model();
            string cxl = Path.Combine(ModelFolder.Path, "frame.cxl");
            Export(new ExportSettings { FileIOType = NeutralFileIOType.ExportToTSDCxl, ExportFile = cxl });
            EmptyModel();
            Form form = ImportDialog("ImportFromTSD", cxl);
            Click(form, "ImportAtOriginClick", "importNeutralFileWorker", () => Call(form, "StopAndCleanUpImport"));
            form.Hide();
            Assert.Empty(All<Part>());
        }

        [Fact]
        public void OrionExportPutsTheFoundationLevelAtTheLowestColumnBase()
        {
            string dir = Model();
            var column = new Beam(new Point(6000, 0, -1500), new Point(6000, 0, 3000)) { Name = "COLUMN" };
            column.Profile.ProfileString = "HEA300";
            column.Material.MaterialString = "S355JR";
            Assert.True(column.Insert());
            string cxl = Path.Combine(dir, "orion.cxl");
            Export(new ExportSettings { FileIOType = NeutralFileIOType.ExportToOrionCxl, ExportFile = cxl });
            Assert.Matches("Name=\"Foundation\"[^>]*>\\s*<ZLevel>-1500</ZLevel>", File.ReadAllText(cxl));
        }

        [Fact]
        public void ImportDialogBuildsTheExportedModelInAnEmptyModel()
        {
            Model();
            string cxl = Path.Combine(ModelFolder.Path, "frame.cxl");
            Assert.False(Export(new ExportSettings { FileIOType = NeutralFileIOType.ExportToTSDCxl, ExportFile = cxl }));
            EmptyModel();
            Form form = ImportDialog("ImportFromTSD", cxl);
            Click(form, "ImportAtOriginClick", "importNeutralFileWorker");
            Assert.Equal("IPE300", BeamNamed("BEAM").Profile.ProfileString);
            Assert.Equal("HEA300", BeamNamed("COLUMN").Profile.ProfileString);
            Assert.Equal(new Point(6000, 0, 3000), BeamNamed("BEAM").EndPoint);
            ContourPlate slab = All<ContourPlate>().Single();
            Assert.Equal("200", slab.Profile.ProfileString);
            Assert.Equal(4, slab.Contour.ContourPoints.Count);
            string status = null;
            BeamNamed("BEAM").GetUserProperty("BIM_STATUS", ref status);
            Assert.Equal("New", status);
            form.Hide();
        }

        [Fact]
        public void ImportDialogTextsAndTooltipsReadAsMessages()
        {
            EmptyModel();
            Assert.Equal(1, PluginMethods.Import("ImportFromTSD"));
            var form = (Form)Field(typeof(PluginMethods), "importForm");
            var tips = (ToolTip)Field(form, "toolTip1");
            var texts = new List<string>();
            void Read(Control c) { texts.Add(c.Text); texts.Add(tips.GetToolTip(c)); foreach (Control inner in c.Controls) Read(inner); }
            Read(form);
            form.Hide();
            Assert.Contains("Browse for the CXL file to import", texts);
            Assert.DoesNotContain(texts, t => t.StartsWith("albl_") || t.IndexOf("tooltip", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        static bool Export(ExportSettings settings)
        {
            var args = new object[] { new Localization(), settings, 0, 0, 0, Path.ChangeExtension(settings.ExportFile, null) + "_log.txt" };
            return (bool)Call(Part.GetType("NeutralFileIO.NeutralFileExport.NeutralFileExportLogic"), "StartModelExport", args);
        }

        [Fact]
        public void ImportPreviewListsUnmatchedNamesInTheCnvHelperFile()
        {
            Model();
            string cxl = Path.Combine(ModelFolder.Path, "frame.cxl");
            Export(new ExportSettings { FileIOType = NeutralFileIOType.ExportToTSDCxl, ExportFile = cxl });
            File.WriteAllText(cxl, File.ReadAllText(cxl).Replace("IPE300", "IPE360"));
            Form form = ImportDialog("ImportFromTSD", cxl);
            Click(form, "ConversionFilePreviewClick", "materialAndProfileConversionWorker");
            var report = ((ListBox)Field(form, "quickReportList")).Items.Cast<object>().Select(o => o.ToString()).ToList();
            Assert.Contains(report, l => l.Contains("HE300A") && l.Contains("HEA300"));
            Assert.Contains(report, l => l.Contains("Material_Grades") || l.Contains("Material Grades"));
            Assert.Equal(new[] { "IPE360(Unknown)=" }, File.ReadAllLines(Written(ModelFolder.Path, "frame_cnv.txt")).Where(l => l.Length > 0).ToArray());
            form.Hide();
        }

        [Fact]
        public void ComparisonFlagsDecideWhichChangesTheImportApplies()
        {
            Model();
            string cxl = Path.Combine(ModelFolder.Path, "frame.cxl");
            Export(new ExportSettings { FileIOType = NeutralFileIOType.ExportToTSDCxl, ExportFile = cxl });
            string changed = File.ReadAllText(cxl).Replace("IPE300", "IPE400").Replace("HE300A", "HE300B");
            EmptyModel();
            ImportPasses(cxl, NeutralFileIOType.ImportFromTSD, true);
            File.WriteAllText(cxl, changed);

            ImportPasses(cxl, NeutralFileIOType.ImportFromTSD, true, data =>
            {
                Assert.Equal(3, data.Count);
                MemberComparison beam = data.Values.Single(c => c.NewProfile == "IPE400");
                Assert.True(beam.ProfileChanged);
                Assert.Equal("IPE300", beam.OldProfile);
                Assert.False(data.Values.Single(c => c.ObjectType == MemberComparison.ObjectTypeEnum.Slab).ProfileChanged);
                beam.SetUpdateStatus(MemberComparison.UpdateableValues.Profile, false);
            });
            Assert.Equal("IPE300", BeamNamed("BEAM").Profile.ProfileString);
            Assert.Equal("HEB300", BeamNamed("COLUMN").Profile.ProfileString);
            string status = null;
            BeamNamed("COLUMN").GetUserProperty("BIM_STATUS", ref status);
            Assert.Equal("Updated", status);
        }

        [Fact]
        public void ImportAtOriginIgnoresThePicksAndImportAtLocationUsesThem()
        {
            Model();
            string cxl = Path.Combine(ModelFolder.Path, "frame.cxl");
            Export(new ExportSettings { FileIOType = NeutralFileIOType.ExportToTSDCxl, ExportFile = cxl });
            foreach (bool atOrigin in new[] { true, false })
            {
                string dir = EmptyModel();
                File.WriteAllText(Path.Combine(dir, "picks.txt"), "points 10000 0 0; 10000 1000 0\n");
                ModelFolder.Open(dir);
                ImportPasses(cxl, NeutralFileIOType.ImportFromTSD, atOrigin);
                // At the picks the model's X runs along global Y, from (10000, 0, 0).
                Assert.Equal(atOrigin ? new Point(6000, 0, 3000) : new Point(10000, 6000, 3000), BeamNamed("BEAM").EndPoint);
            }
        }

        [Fact]
        public void Import3dnReadsLevelsUserSectionsAndSlabArcs()
        {
            EmptyModel();
            string file = Path.Combine(ModelFolder.Path, "frame.3dn");
            File.Copy(Path.Combine(PartFolder, "example/frame.3dn"), file);
            ImportPasses(file, NeutralFileIOType.Import3Dn, true);
            Grid grid = All<Grid>().Single();
            Assert.Equal("0 3000", grid.CoordinateZ.Trim());
            Assert.Equal("Ground First", grid.LabelZ.Trim());
            Assert.Equal("A", All<GridPlane>().Single().Label);
            // USER DEFINED SECTIONS: "$RECT300x150" is a rect D=300, B=150.
            Assert.Equal("300*150", BeamNamed("BEAM").Profile.ProfileString);
            // POLY "2 3 6A 4 5": 6 is the centre of the arc from 3 to 4, whose mid point is the arc point.
            var points = All<ContourPlate>().Single().Contour.ContourPoints.Cast<ContourPoint>().ToList();
            Assert.Equal(5, points.Count);
            Assert.Equal(new Point(8000, 2000, 3000), points[2]);
            Assert.Equal(Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT, points[2].Chamfer.Type);
            Assert.False(File.Exists(Path.Combine(ModelFolder.Path, "frame_log.txt")));
        }

        [Fact]
        public void Import3dnAddsTheOnlyLevelOfALevelBlockOfOne()
        {
            EmptyModel();
            string file = Path.Combine(ModelFolder.Path, "frame.3dn");
            File.WriteAllText(file, File.ReadAllText(Path.Combine(PartFolder, "example/frame.3dn")).Replace("LEVEL\n2\nGround 0\nFirst 3000", "LEVEL\n1\nGround 0"));
            ImportPasses(file, NeutralFileIOType.Import3Dn, true);
            Grid grid = All<Grid>().Single();
            Assert.Equal("0", grid.CoordinateZ.Trim());
            Assert.Equal("Ground", grid.LabelZ.Trim());
        }

        [Fact]
        public void Import3dnSkipsAHelpPageAfterAMember()
        {
            EmptyModel();
            string file = Path.Combine(ModelFolder.Path, "frame.3dn");
            File.WriteAllText(file, File.ReadAllText(Path.Combine(PartFolder, "example/frame.3dn"))
                .Replace("START/END=1 2\n", "START/END=1 2\nHELP_PAGE\nGRADE=the grade of the column\nEND_PAGE\n"));
            ImportPasses(file, NeutralFileIOType.Import3Dn, true);
            Assert.Equal("S355JR", BeamNamed("COLUMN").Material.MaterialString);
        }

        static string Shape(params double[] xy) => new PolygonShape(new NeutralFileIO.CXL.ShapeItem
        {
            ShapeName = "S",
            PolygonVertices = new NeutralFileIO.CXL.PolygonVertices
            {
                PolygonVertexList = Enumerable.Range(0, xy.Length / 2).Select(i => new NeutralFileIO.CXL.PolygonVertex { X = xy[2 * i], Y = xy[2 * i + 1] }).ToArray()
            }
        }).StandardShape;

        [Fact]
        public void PolygonSectionsWithUnequalSidesAreNoStandardTeeOrHexagon()
        {
            Assert.Equal("T200-20-20-200", Shape(0, 200, 200, 200, 200, 180, 110, 180, 110, 0, 90, 0, 90, 180, 0, 180));
            // The web is off centre: the flange stands out 120 on one side and 60 on the other.
            Assert.Null(Shape(0, 200, 200, 200, 200, 180, 140, 180, 140, 0, 120, 0, 120, 180, 0, 180));
            Assert.Equal("HEX173.21", Shape(0, 0, 100, 0, 150, 86.60254, 100, 173.20508, 0, 173.20508, -50, 86.60254));
            // All corners 120 degrees, but the sides are 100 and 50 in turn.
            Assert.Null(Shape(0, 0, 100, 0, 125, 43.30127, 75, 129.90381, 25, 129.90381, -25, 43.30127));
        }

        [Fact]
        public void Import3dnCutsAColumnWithARectangleAndKeepsHolesAsDrawn()
        {
            EmptyModel();
            string file = Path.Combine(ModelFolder.Path, "frame.3dn");
            // A hole of 100 x 100, a two-point cut at 45 degrees and a round hole (centre, then a point on it flagged
            // "A"), all on the column (MID 1), in its own axes.
            File.WriteAllText(file, File.ReadAllText(Path.Combine(PartFolder, "example/frame.3dn"))
                .Replace("7 0 8000 0", "7 0 8000 0\n8 1000 0 0\n9 1100 0 0\n10 1100 100 0\n11 1000 100 0\n12 0 0 0\n13 1 0 0\n14 0 1 0\n15 2000 0 0\n16 2100 100 0\n17 500 0 0\n18 550 0 0")
                + "HOLE\nPARENT=1\nUCS=12 13 14\nPROFILE=8 9 10 11\nCUT\nPARENT=1\nUCS=12 13 14\nPROFILE=15 16\nHOLE\nPARENT=1\nUCS=12 13 14\nPROFILE=17 18A\n");
            ImportPasses(file, NeutralFileIOType.Import3Dn, true);
            var cutters = All<BooleanPart>().Select(b => ((ContourPlate)b.OperativePart).Contour.ContourPoints.Cast<Point>().ToList()).ToList();
            Assert.Equal(3, cutters.Count);
            Assert.Single(cutters, p => p.Count == 7);
            foreach (var p in cutters.Where(p => p.Count != 7))
            {
                Assert.Equal(4, p.Count);
                for (int i = 0; i < 4; i++)
                    Assert.Equal(0, new Vector(p[(i + 1) % 4] - p[i]).Dot(new Vector(p[(i + 2) % 4] - p[(i + 1) % 4])), 3);
            }
            Assert.Contains(cutters, p => Math.Abs(Distance.PointToPoint(p[0], p[1]) - 100) < 0.001 && Math.Abs(Distance.PointToPoint(p[1], p[2]) - 100) < 0.001);
        }

        [Fact]
        public void CxlExportWritesArcCentresAndUsesTheCustomerTablesFirst()
        {
            string dir = EmptyModel();
            var slab = new ContourPlate { Name = "SLAB" };
            slab.Profile.ProfileString = "250";
            slab.Material.MaterialString = "C30/37";
            slab.AddContourPoint(new ContourPoint(new Point(0, 0, 0), null));
            slab.AddContourPoint(new ContourPoint(new Point(4000, 0, 0), null));
            slab.AddContourPoint(new ContourPoint(new Point(6000, 2000, 0), new Chamfer(0, 0, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT)));
            slab.AddContourPoint(new ContourPoint(new Point(4000, 4000, 0), null));
            slab.AddContourPoint(new ContourPoint(new Point(0, 4000, 0), null));
            Assert.True(slab.Insert());
            var beam = new Beam(new Point(0, 0, 0), new Point(4000, 0, 0)) { Name = "BEAM" };
            beam.Profile.ProfileString = "IPE300";
            beam.Material.MaterialString = "S355JR";
            Assert.True(beam.Insert());
            File.WriteAllText(Path.Combine(dir, "profiles.cnv"), "IPE 300=IPE300\n");
            File.WriteAllText(Path.Combine(dir, "materials.cnv"), "Grade 50#Steel=S355JR\n");
            string cxl = Path.Combine(dir, "arc.cxl");
            Export(new ExportSettings
            {
                FileIOType = NeutralFileIOType.ExportToTSDCxl, ExportFile = cxl,
                ConversionFile = Path.Combine(dir, "profiles.cnv"), MaterialConversionFile = Path.Combine(dir, "materials.cnv")
            });
            string text = File.ReadAllText(cxl);
            // The arc centre (4000, 2000) is node 3, written with "A" before the arc's end point.
            Assert.Contains("<Polygon>1 2 3A 4 5 </Polygon>", text);
            Assert.Contains("<Coord Id=\"3\">\r\n      <X>4000</X>\r\n      <Y>2000</Y>".Replace("\r\n", Environment.NewLine), text);
            Assert.Contains("<SectionSize>IPE 300</SectionSize>", text);
            Assert.Contains("<MaterialGrade>Grade 50</MaterialGrade>", text);
            Assert.Contains("<Grade>C30/37</Grade>", text);
        }
    }
}
