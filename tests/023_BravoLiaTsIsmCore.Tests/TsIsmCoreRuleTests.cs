using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmCore.Model.Bean;
using BravoLia.TsIsmCore.Model.Mapper;
using BravoLia.TsIsmCore.Util;
using BravoLia.TsIsmCore.View;
using Tekla.Structures;
using Tekla.Structures.Analysis;
using Tekla.Structures.Model;
using Xunit;

namespace TsIsmCore.Tests
{
    /// <summary>The optional content of a new repository, the settings, the mapping rules and the deletion paths.</summary>
    public class TsIsmCoreRuleTests : IsmModelTest
    {
        /// <summary>Rebars are exchanged under analytical management (the filters that keep rebars).</summary>
        static readonly Action<ModelInformation> Rebars = i => { i.IsRebarSynchronizationRequested = true; i.IsPhysicalManagement = false; };

        [Fact]
        public void CreateRepositorySendsRebarsUdasSupportsLoadCasesAndLoads()
        {
            Assert.True(Run(FlowCaseEnum.CREATE_NEW_REPOSITORY, i =>
            {
                i.AnalysisModelName = "Model 1"; i.IsAnalyticalManagement = true; i.IsRebarSynchronizationRequested = true;
                i.IsUdaRequested = true; i.IsNodeSynchronizationRequested = true; i.IsLoadSynchronizationRequested = true;
            }));

            string concreteBeam = Objects(repository, "IsmCurveMember").Single(o => Property(o, "Location") == "0 4.2 3;6 4.2 3").Attribute("id").Value;
            Assert.Equal("ground beam", Property(Objects(repository, "IsmCurveMember").Single(o => o.Attribute("id").Value == concreteBeam), "Custom.comment"));
            // Each rebar kind of the concrete beam: 3 evenly spaced bars, unevenly spaced bars, one bar, stirrups.
            XElement layer = Objects(repository, "IsmLayerParallelRebar").Single();
            Assert.Equal("3", Property(layer, "BarCount"));
            Assert.Equal(0.184, double.Parse(Property(layer, "Width")), 3);
            Assert.Equal(concreteBeam, Property(Objects(repository, "IsmCustomParallelRebar").Single(), "Members"));
            Assert.Equal("0.05 4.2 3.2;5.95 4.2 3.2", Property(Objects(repository, "IsmSingleRebar").Single(), "LayoutPath"));
            XElement stirrups = Objects(repository, "IsmRectangleTieRebar").Single();
            Assert.Equal(new[] { 0.22, 0.42, 0.2 }, new[] { "Depth", "Width", "Spacing" }.Select(p => Math.Round(double.Parse(Property(stirrups, p)), 3)));
            // The fixed foot of the column and the two other key nodes, the load group and its line load.
            XElement[] supports = Objects(repository, "IsmPointSupport");
            Assert.Equal(new[] { "0 0 0", "0 0 3", "6 0 3" }, supports.Select(s => Property(s, "Location")));
            Assert.Equal(new[] { "True", "False", "False" }, supports.Select(s => Property(s, "TAxisTranslationFixed")));
            Assert.Equal("Dead", Property(Objects(repository, "IsmLoadCase").Single(), "Name"));
            Assert.Equal("0 0 -5", Property(Objects(repository, "IsmCurveForce").Single(), "Force0"));
        }

        /// <summary>Rewrites the example model's file with the model closed, then opens it again.</summary>
        void EditModel(Func<string, string> edit)
        {
            ModelFolder.Open(null);
            string file = Path.Combine(model, "model.json");
            File.WriteAllText(file, edit(File.ReadAllText(file)));
            ModelFolder.Open(model);
        }

        [Fact]
        public void ASpringSupportDirectionReachesTheRepositoryAsFixedButNotFully()
        {
            EditModel(json => json.Replace("[\"FIXED\", \"FIXED\", \"FIXED\",", "[\"FIXED\", \"FIXED\", \"SPRING\","));
            Assert.True(Run(FlowCaseEnum.CREATE_NEW_REPOSITORY, i => { i.AnalysisModelName = "Model 1"; i.IsAnalyticalManagement = true; i.IsNodeSynchronizationRequested = true; }));

            XElement foot = Objects(repository, "IsmPointSupport").Single(s => Property(s, "Location") == "0 0 0");
            Assert.Equal(new[] { "True", "False" }, new[] { "TAxisTranslationFixed", "TAxisTranslationFullyFixed" }.Select(p => Property(foot, p)));
        }

        [Fact]
        public void ANodeLoadOfTheLineLoadGetsAPointForceOfItsOwn()
        {
            EditModel(json => json.TrimEnd().TrimEnd('}').TrimEnd().TrimEnd(']') + ", {\"$type\": \"Analysis.AnalysisDecomposedNodeLoad\", \"Identifier\": {\"ID\": 40}, \"AnalysisModelName\": \"Model 1\", " +
                "\"ModelLoadID\": {\"ID\": 14}, \"ModelLoadGroupID\": {\"ID\": 13}, \"ObjectAttachedToID\": {\"ID\": 18}, \"F\": {\"X\": 0, \"Y\": 0, \"Z\": -7}}]}");
            Assert.True(Run(FlowCaseEnum.CREATE_NEW_REPOSITORY, i => { i.AnalysisModelName = "Model 1"; i.IsAnalyticalManagement = true; i.IsLoadSynchronizationRequested = true; }));

            Assert.Equal("0 0 -5", Property(Objects(repository, "IsmCurveForce").Single(), "Force0"));
            Assert.Equal("0 0 -7", Property(Objects(repository, "IsmPointForce").Single(), "Force"));
        }

        [Fact]
        public void ACastInPlaceSlabGoesAsAPlainSlabAndComesBackCastInPlace()
        {
            var slab = new ContourPlate { Identifier = new Identifier(7) };
            slab.Select();
            slab.CastUnitType = Part.CastUnitTypeEnum.CAST_IN_PLACE;
            slab.Modify();
            new Model().CommitChanges();
            Assert.True(Run(FlowCaseEnum.CREATE_NEW_REPOSITORY));
            Assert.Equal("SLAB", Property(Objects(repository, "IsmSurfaceMember").Single(o => Property(o, "Boundary") == "0 0 3;6 0 3;6 4.2 3;0 4.2 3"), "SystemKind"));

            ImportIntoAnEmptyModel(null);
            Assert.Equal(Part.CastUnitTypeEnum.CAST_IN_PLACE, All<ContourPlate>(new Model().GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.CONTOURPLATE))
                .Single(p => p.Contour.ContourPoints.Cast<ContourPoint>().All(c => c.Z == 3000)).CastUnitType);
        }

        [Fact]
        public void AnExportThatFailsMidwayWritesNoRepository()
        {
            EditModel(json => json.Replace("PLT200", "PL12.5.1"));

            Assert.ThrowsAny<FormatException>(() => Run(FlowCaseEnum.CREATE_NEW_REPOSITORY));
            Assert.False(File.Exists(repository));
        }

        [Fact]
        public void ProfilesMapToTableOrParametricSectionsAndMaterialsThroughTheEnvironmentFile()
        {
            var beam = new Beam { Identifier = new Identifier(5) };
            beam.Select();
            beam.Material.MaterialString = "S275";
            beam.Modify();
            new Model().CommitChanges();

            // The window lists the mapping messages where they can be read.
            Assert.True(Run(FlowCaseEnum.CREATE_NEW_REPOSITORY, null, form =>
            {
                ListBox messages = Controls<ListBox>(form).Single(l => !(l is CheckedListBox));
                Assert.Contains("TS material S275 -> ISM STEEL S275 (not in the mapping file)", messages.Items.Cast<string>());
                Assert.True(messages.Parent.ClientRectangle.Contains(messages.Bounds), messages.Bounds.ToString());
            }));

            Assert.Equal(new[] { "EURO/HEA300", "EURO/IPE300" }, Objects(repository, "IsmTableSection").Select(s => Property(s, "StandardsOrganization") + "/" + Property(s, "SectionName")));
            XElement rectangle = Objects(repository, "IsmParametricSection").Single(s => Property(s, "Name") == "500*300");
            Assert.Equal(new[] { "Ism_psk_SolidRectangle", "0.5", "0.3" }, new[] { "ParametricShapeKind", "Depth", "Width" }.Select(p => Property(rectangle, p)));
            Assert.Equal(new[] { "S355", "S275" }, Objects(repository, "IsmSteel").Select(s => Property(s, "Name")));
            Assert.Equal("C30/37", Property(Objects(repository, "IsmMaterial").Single(), "Name"));
        }

        [Fact]
        public void GridLinesKeepTheirAxisAndCoordinates()
        {
            Assert.True(Run(FlowCaseEnum.CREATE_NEW_REPOSITORY));

            Assert.Equal(new[] { "IsmGridLineRAxisKind 0", "IsmGridLineRAxisKind 6", "IsmGridLineSAxisKind 0", "IsmGridLineSAxisKind 4.2" },
                Objects(repository, "IsmCartesianGridLine").Select(l => Property(l, "GridLineKind") + " " + Property(l, "Coordinate")));
        }

        [Fact]
        public void TheDefaultEnvironmentChosenInTheWindowGivesItsMaterialNames()
        {
            OnUi(() =>
            {
                using (var form = new MainForm(new ModelInformation { IsIsmInstalled = true }))
                {
                    form.Show();
                    Controls<ComboBox>(form).Single(c => c.Items.Contains("italy")).SelectedItem = "italy";
                    Controls<Button>(form).Single(b => b.Text == "Set as default").PerformClick();
                }
            });
            // C25/30, absent from italy's mapping file, is concrete by the material catalogue.
            var beam = new Beam { Identifier = new Identifier(6) };
            beam.Select();
            beam.Material.MaterialString = "C25/30";
            beam.Modify();
            new Model().CommitChanges();
            try
            {
                Assert.True(Run(FlowCaseEnum.CREATE_NEW_REPOSITORY, i => i.CurrentEnvironmentString = null));

                Assert.Equal(new[] { "Fe510", "Fe360" }, Objects(repository, "IsmSteel").Select(s => Property(s, "Name")));
                Assert.Equal(new[] { "C25/30", "Rck37" }, Objects(repository, "IsmMaterial").Select(s => Property(s, "Name")));
            }
            finally
            {
                File.Delete(Path.Combine(Data, "defaultEnvironment.xml"));
            }
        }

        [Fact]
        public void UpdateFromRepositoryDeletesWhatTheRepositoryLost()
        {
            Assert.True(Run(FlowCaseEnum.CREATE_NEW_REPOSITORY, Rebars));
            XDocument document = XDocument.Load(repository);
            foreach (string kind in new[] { "IsmRectangleTieRebar", "IsmLayerParallelRebar" })
                document.Root.Elements("Object").Single(o => (string)o.Attribute("class") == kind).Remove();
            document.Save(repository);
            File.WriteAllText(Path.Combine(model, "picks.txt"), "answer yes\n");
            ModelFolder.Open(model);

            // The stirrups' removal asks (Yes/No) before any tie is deleted.
            Assert.True(Run(FlowCaseEnum.UPDATE_FROM_REPOSITORY, Rebars));

            ModelFolder.Open(model);
            var selector = new Model().GetModelObjectSelector();
            Assert.Equal(new[] { 23 }, All<RebarGroup>(selector.GetAllObjectsWithType(ModelObject.ModelObjectEnum.REBARGROUP)).Select(r => r.Identifier.ID));
            Assert.Single(All<SingleRebar>(selector.GetAllObjectsWithType(ModelObject.ModelObjectEnum.SINGLEREBAR)));
        }

        [Fact]
        public void UpdateFromRepositoryDeletesTheImportedBarsOfARemovedRebar()
        {
            Assert.True(Run(FlowCaseEnum.CREATE_NEW_REPOSITORY, Rebars));
            ImportIntoAnEmptyModel(Rebars);
            XDocument document = XDocument.Load(repository);
            document.Root.Elements("Object").Single(o => (string)o.Attribute("class") == "IsmCustomParallelRebar").Remove();
            document.Save(repository);

            // The unevenly spaced bars came in as three single bars, mapped under their GUIDs plus "_K<n>".
            Assert.Equal(4, All<SingleRebar>(new Model().GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.SINGLEREBAR)).Length);
            Assert.True(Run(FlowCaseEnum.UPDATE_FROM_REPOSITORY, Rebars));

            ModelFolder.Open(model);
            Assert.Single(All<SingleRebar>(new Model().GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.SINGLEREBAR)));
        }

        [Fact]
        public void AnImportedGridRebarGetsItsNumberOfBarsPerLayer()
        {
            Assert.True(Run(FlowCaseEnum.CREATE_NEW_REPOSITORY, Rebars));
            XDocument document = XDocument.Load(repository);
            XElement grid = document.Root.Elements("Object").Single(o => (string)o.Attribute("class") == "IsmLayerParallelRebar");
            grid.SetAttributeValue("class", "IsmGridParallelRebar");
            grid.Elements("Property").Single(p => (string)p.Attribute("name") == "BarCount").SetAttributeValue("name", "BarsPerLayer");
            grid.Add(new XElement("Property", new XAttribute("name", "LayerCount"), new XAttribute("kind", "System.Int32"), "1"));
            document.Save(repository);
            ImportIntoAnEmptyModel(Rebars);

            // 3 bars a layer, spread over the grid, not 3 mm apart.
            RebarGroup bars = All<RebarGroup>(new Model().GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.REBARGROUP)).Single();
            Assert.Equal(new[] { 4050.0, 4200, 4350 }, bars.GetRebarGeometries(false).Cast<RebarGeometry>().Select(b => Math.Round(((Tekla.Structures.Geometry3d.Point)b.Shape.Points[0]).Y)));
        }

        [Fact]
        public void FootingsKeepTheirLinksThroughUpdatesBothWays()
        {
            Assert.True(Run(FlowCaseEnum.CREATE_NEW_REPOSITORY));
            string[] footings = Objects(repository, "IsmCurveMember").Concat(Objects(repository, "IsmSurfaceMember"))
                .Where(o => Property(o, "Use") == "STRIP_FOOTING" || Property(o, "Use") == "FOOTING").Select(o => o.Attribute("id").Value).ToArray();
            Assert.Equal(2, footings.Length);

            Assert.True(Run(FlowCaseEnum.UPDATE_REPOSITORY));
            Assert.True(Run(FlowCaseEnum.UPDATE_FROM_REPOSITORY));

            // The strip footing stays the same curve member and the same beam, the pad footing the
            // same surface, and no plate is made for it.
            Assert.All(footings, id => Assert.Single(XDocument.Load(repository).Root.Elements("Object"), o => (string)o.Attribute("id") == id));
            ModelFolder.Open(model);
            Assert.Equal("FOOTING", new Model().SelectModelObject(new Identifier(25)) is Beam strip ? strip.Name : null);
            Assert.Single(All<ContourPlate>(new Model().GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.CONTOURPLATE)));
        }

        [Fact]
        public void EndReactionsOfTheRepositoryReachTheModelAndLeaveWithIt()
        {
            Action<ModelInformation> reactions = i => { i.IsEndReactionRequested = true; i.IsPhysicalManagement = false; };
            Assert.True(Run(FlowCaseEnum.CREATE_NEW_REPOSITORY));
            XDocument document = XDocument.Load(repository);
            XElement member = document.Root.Elements("Object").Single(o => Property(o, "Location") == "0 0 3;6 0 3");
            foreach (var reaction in new[] { "ReactionForceAtStart 12.5", "ReactionMomentAtStart 2" }.Select(r => r.Split(' ')))
                member.Add(new XElement("Property", new XAttribute("name", reaction[0]), new XAttribute("kind", "System.Double"), reaction[1]));
            document.Save(repository);
            ImportIntoAnEmptyModel(reactions);
            int beam = All<Beam>(new Model().GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.BEAM)).Single(b => b.Profile.ProfileString == "IPE300").Identifier.ID;
            Func<AnalysisResult.ValueTypeEnum, double?> result = type =>
            {
                ModelFolder.Open(model);
                var stored = new AnalysisResult { ObjectType = AnalysisResult.ObjectTypeEnum.PART_TYPE_BEAM, ObjectId = beam, LoadCase = -2, ValueType = type };
                return stored.QueryAnalysisResult() ? stored.Value : (double?)null;
            };
            Assert.Equal(new double?[] { 12.5, 2 }, new[] { result(AnalysisResult.ValueTypeEnum.AXIAL_FORCE), result(AnalysisResult.ValueTypeEnum.MOMENT) });

            // The moment gone from the repository goes from the model too.
            document = XDocument.Load(repository);
            document.Root.Elements("Object").Single(o => Property(o, "Location") == "0 0 3;6 0 3").Elements("Property").Single(p => (string)p.Attribute("name") == "ReactionMomentAtStart").Remove();
            document.Save(repository);
            Assert.True(Run(FlowCaseEnum.UPDATE_FROM_REPOSITORY, reactions));
            Assert.Equal(new double?[] { 12.5, null }, new[] { result(AnalysisResult.ValueTypeEnum.AXIAL_FORCE), result(AnalysisResult.ValueTypeEnum.MOMENT) });
        }

        [Fact]
        public void AnOpeningWhoseCutIsNotInTheModelIsReportedAsAnUpdateError()
        {
            IIsmSurfaceMemberOpening opening = IsmEntryPoint.GetIsmApi().CreateModel().AddSurfaceMember(null).AddOpening(null);
            ConversionMessageCenter.ResetMessages();

            CutMapper.IsmToTsUpdate(new Model(), opening);

            Assert.Single(ConversionMessageCenter.GetMessagesByObjectTypeAndUseCase(ConversionMessageObjectType.CUT, ConversionMessageUseCase.UPDATE));
        }

        [Fact]
        public void AModifierPlateMovedOffItsSlabIsNoSurfaceAndTheUpdateSendsTheRest()
        {
            Action<ModelInformation> analysis = i => { i.AnalysisModelName = "Model 1"; i.IsAnalyticalManagement = true; i.IsNodeSynchronizationRequested = true; i.IsLoadSynchronizationRequested = true; };
            Assert.True(Run(FlowCaseEnum.CREATE_NEW_REPOSITORY, analysis));
            XDocument document = XDocument.Load(repository);
            XElement slab = document.Root.Elements("Object").Single(o => Property(o, "Boundary") == "0 0 3;6 0 3;6 4.2 3;0 4.2 3");
            document.Root.Add(new XElement("Object", new XAttribute("class", "IsmSurfaceMemberModifier"), new XAttribute("id", "drop-panel"),
                new[] { "Boundary ClosedPolyline 1 1 3;2 1 3;2 2 3;1 2 3", "Material ref " + Property(slab, "Material"), "Offset System.Double -0.1",
                    "PlacementSurface IsmPlacementSurface CENTER", "SurfaceMember ref " + slab.Attribute("id").Value, "Thickness System.Double 0.4" }
                .Select(p => p.Split(new[] { ' ' }, 3)).Select(p => new XElement("Property", new XAttribute("name", p[0]), new XAttribute("kind", p[1]), p[2]))));
            document.Save(repository);
            ModelFolder.Open(model);
            Assert.True(Run(FlowCaseEnum.UPDATE_FROM_REPOSITORY, analysis));
            // The modifier's plate is moved 2 m up, off the slab.
            ModelFolder.Open(model);
            ContourPlate plate = All<ContourPlate>(new Model().GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.CONTOURPLATE)).Single(p => p.Identifier.ID != 7);
            foreach (ContourPoint point in plate.Contour.ContourPoints) point.Z += 2000;
            Assert.True(plate.Modify());
            new Model().CommitChanges();

            Assert.True(Run(FlowCaseEnum.UPDATE_REPOSITORY, analysis));

            Assert.Equal(3, Objects(repository, "IsmSurfaceMember").Length);
            Assert.Equal(3, Objects(repository, "IsmPointSupport").Length);
            Assert.Equal("Dead", Property(Objects(repository, "IsmLoadCase").Single(), "Name"));
        }

        [Fact]
        public void AChangedPanelIsReplacedByAPlateOnlyAfterYes()
        {
            Assert.True(Run(FlowCaseEnum.CREATE_NEW_REPOSITORY));
            XDocument document = XDocument.Load(repository);
            XElement wall = document.Root.Elements("Object").Single(o => Property(o, "Use") == "WALL_COLUMN");
            wall.Elements("Property").Single(p => (string)p.Attribute("name") == "Thickness").Value = "0.25";
            document.Save(repository);
            File.WriteAllText(Path.Combine(model, "picks.txt"), "answer no\nanswer yes\n");
            ModelFolder.Open(model);

            // No keeps the panel; the next update asks again, and Yes puts a plate in its place.
            Assert.True(Run(FlowCaseEnum.UPDATE_FROM_REPOSITORY));
            Assert.NotNull(new Model().SelectModelObject(new Identifier(24)));
            Assert.True(Run(FlowCaseEnum.UPDATE_FROM_REPOSITORY));

            ModelFolder.Open(model);
            Assert.Null(new Model().SelectModelObject(new Identifier(24)));
            ContourPlate plate = All<ContourPlate>(new Model().GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.CONTOURPLATE)).Single(p => p.Name == "WALL");
            Assert.Equal("PL250", plate.Profile.ProfileString);
            Assert.Equal(new[] { 0.0, 2750 }, plate.Contour.ContourPoints.Cast<ContourPoint>().Select(p => p.Z).Distinct().OrderBy(z => z));
        }
    }
}
