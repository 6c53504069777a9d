using System;
using System.IO;
using System.Linq;
using Bentley.Structural.Ism.Api_5_0;
using Xunit;

namespace BravoLia.TsIsmFilter.Tests
{
    /// <summary>Each filter runs as the ISM layer runs it: loaded by class name from TsIsmFilter.dll
    /// while a repository is read or updated.</summary>
    public class FilterTests : IDisposable
    {
        private static readonly IIsmApi Api = IsmEntryPoint.GetIsmApi();
        private static readonly string FilterDll = typeof(IsmBaseFilter).Assembly.Location;
        private readonly string repository = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ism.dgn");

        public void Dispose()
        {
            File.Delete(repository);
        }

        /// <summary>A member on a story with its end reactions and rebars, a deck slab and a concrete
        /// slab, a grid, a support, a load case with a force, an unused steel.</summary>
        private static IIsmModel BuildModel()
        {
            IIsmModel model = Api.CreateModel();
            IIsmGeometryApi geometry = Api.GeometryApi;
            IIsmStory story = model.AddStory("story");
            story.Name = "Level 1";
            IIsmCurveMember beam = model.AddCurveMember("beam");
            beam.Location = geometry.NewLineSegment3D(0, 0, 3, 6, 0, 3);
            beam.Material = model.AddConcrete("C30");
            beam.Section = model.AddTableSection("CEN", "R300x500");
            beam.Story = story;
            beam.Use = IsmCurveMemberUse.BEAM;
            beam.ReactionForceAtStart = 12.5;
            beam.ReactionMomentAtEnd = -3;
            IIsmRebarMaterial bar = model.AddRebarMaterial("B500");
            bar.Diameter = 0.016;
            IIsmRectangleParallelRebar longitudinal = beam.AddRectangleParallelRebar("longitudinal");
            longitudinal.Material = bar;
            longitudinal.TopBarCount = 3;
            longitudinal.Width = 0.25;
            IIsmRectangleTieRebar tie = beam.AddRectangleTieRebar("tie");
            tie.Width = 0.24;
            tie.Spacing = 0.2;
            beam.AddCircleTieRebar("ring").Diameter = 0.3;
            IIsmSurfaceMember deckSlab = model.AddSurfaceMember("deck slab");
            deckSlab.Material = model.AddSteelDeck("deck");
            IIsmSurfaceMember slab = model.AddSurfaceMember("slab");
            slab.Material = (IIsmSurfaceMemberMaterial)model.AddConcrete("C25");
            slab.Thickness = 0.2;
            slab.SetPlanarBoundary(geometry.NewClosedPolyline3D(new[] { geometry.NewPoint3D(0, 0, 3), geometry.NewPoint3D(6, 0, 3), geometry.NewPoint3D(6, 4, 3) }));
            slab.AddOpening("opening");
            IIsmCartesianGrid grid = model.AddCartesianGrid("grid");
            grid.AddRGridLine("A").Coordinate = 6;
            IIsmPointSupport support = model.AddPointSupport("support");
            support.Location = geometry.NewPoint3D(0, 0, 0);
            support.TAxisTranslationStiffness = 1000;
            IIsmLoadCase loadCase = model.AddLoadCase("dead");
            loadCase.Name = "Dead";
            loadCase.LoadCause = IsmLoadCause.LoadCauseG;
            loadCase.AddPointForce(beam, "force").Force = geometry.NewPoint3D(0, 0, -10);
            model.AddSteel("S355");
            return model;
        }

        private IIsmModel Read(string filterClass)
        {
            Api.CreateRepositoryWithoutUi(repository, BuildModel(), "created");
            return Api.ReadRepositoryWithoutUi(repository, FilterDll, "BravoLia.TsIsmFilter." + filterClass, "Initialize");
        }

        [Fact]
        public void ModelFilterKeepsMembersGridsAndTheirMaterialsAndDropsTheRest()
        {
            IIsmModel model = Read("IsmModelDataFilter");

            IIsmCurveMember beam = model.FindCurveMember("beam");
            Assert.Equal(6, beam.Location.EndPoint.X);
            Assert.Equal("C30", beam.Material.Id);
            Assert.Equal("R300x500", beam.Section.Name);
            Assert.Equal(IsmCurveMemberUse.BEAM, beam.Use);
            Assert.Null(beam.Story);
            Assert.Null(beam.ReactionForceAtStart);
            IIsmSurfaceMember slab = model.GetSurfaceMembers().Single();
            Assert.Equal("slab", slab.Id);
            Assert.Equal(0.2, slab.Thickness);
            Assert.Equal(3, slab.GetPlanarBoundary().ControlPointCount);
            Assert.Equal("slab", model.GetSurfaceMemberOpenings().Single().SurfaceMember.Id);
            Assert.Equal(6, model.GetCartesianGrids().Single().GridLines.Cast<IIsmCartesianGridLine>().Single().Coordinate);
            // the deck, the steel nobody uses and every analysis object are gone
            foreach (string id in new[] { "deck", "S355", "story", "support", "dead", "force", "B500", "longitudinal", "tie", "ring" })
                Assert.Null(model.FindObject(id));
        }

        [Theory]
        [InlineData("IsmModelDataFilterWithStories")]
        [InlineData("IsmAnalysisDataFilterWithStories")]
        [InlineData("IsmAnalysisDataFilterWithNodesAndStories")]
        [InlineData("IsmAnalysisDataFilterWithLoadsAndStories")]
        [InlineData("IsmAnalysisDataFilterWithNodesAndStoriesAndLoads")]
        public void StoryFiltersKeepStoriesAndTheMembersOnThem(string filterClass)
        {
            IIsmModel model = Read(filterClass);

            Assert.Equal("Level 1", model.GetStories().Single().Name);
            Assert.Equal("story", model.FindCurveMember("beam").Story.Id);
        }

        [Theory]
        [InlineData("IsmAnalysisDataFilterWithNodes")]
        [InlineData("IsmAnalysisDataFilterWithNodesAndStories")]
        [InlineData("IsmAnalysisDataFilterWithNodesAndLoads")]
        [InlineData("IsmAnalysisDataFilterWithNodesAndStoriesAndLoads")]
        public void NodeFiltersKeepPointSupports(string filterClass)
        {
            IIsmPointSupport support = Read(filterClass).GetPointSupports().Single();

            Assert.Equal(0, support.Location.Z);
            Assert.Equal(1000, support.TAxisTranslationStiffness);
        }

        [Theory]
        [InlineData("IsmAnalysisDataFilterWithLoads")]
        [InlineData("IsmAnalysisDataFilterWithNodesAndLoads")]
        [InlineData("IsmAnalysisDataFilterWithNodesAndStoriesAndLoads")]
        [InlineData("IsmAnalysisDataFilterWithLoadsAndStories")]
        public void LoadFiltersKeepLoadCasesAndTheirForces(string filterClass)
        {
            IIsmModel model = Read(filterClass);

            IIsmLoadCase loadCase = model.FindLoadCase("dead");
            Assert.Equal("Dead", loadCase.Name);
            Assert.Equal(IsmLoadCause.LoadCauseG, loadCase.LoadCause);
            Assert.Equal(-10, ((IIsmPointForceMemberLoad)model.FindObject("force")).Force.Z);
        }

        [Theory]
        [InlineData("IsmAnalysisDataFilterAndResults")]
        [InlineData("IsmAnalysisDataFilterWithLoadsAndResults")]
        [InlineData("IsmAnalysisDataFilterWithLoadsAndStoriesAndResults")]
        [InlineData("IsmAnalysisDataFilterWithNodesAndLoadsAndResults")]
        [InlineData("IsmAnalysisDataFilterWithNodesAndResults")]
        [InlineData("IsmAnalysisDataFilterWithNodesAndStoriesAndLoadsAndResults")]
        [InlineData("IsmAnalysisDataFilterWithNodesAndStoriesAndResults")]
        [InlineData("IsmAnalysisDataFilterWithStoriesAndResults")]
        public void ResultFiltersKeepTheEndReactionsOfCurveMembers(string filterClass)
        {
            IIsmCurveMember beam = Read(filterClass).FindCurveMember("beam");

            Assert.Equal(12.5, beam.ReactionForceAtStart);
            Assert.Equal(-3, beam.ReactionMomentAtEnd);
        }

        [Theory]
        [InlineData("IsmAnalysisDataFilterAndRebars")]
        [InlineData("IsmAnalysisDataFilterAndResultsAndRebars")]
        [InlineData("IsmAnalysisDataFilterWithLoadsAndRebars")]
        [InlineData("IsmAnalysisDataFilterWithLoadsAndResultsAndRebars")]
        [InlineData("IsmAnalysisDataFilterWithLoadsAndStoriesAndRebars")]
        [InlineData("IsmAnalysisDataFilterWithLoadsAndStoriesAndResultsAndRebars")]
        [InlineData("IsmAnalysisDataFilterWithNodesAndLoadsAndRebars")]
        [InlineData("IsmAnalysisDataFilterWithNodesAndLoadsAndResultsAndRebars")]
        [InlineData("IsmAnalysisDataFilterWithNodesAndRebars")]
        [InlineData("IsmAnalysisDataFilterWithNodesAndResultsAndRebars")]
        [InlineData("IsmAnalysisDataFilterWithNodesAndStoriesAndLoadsAndRebars")]
        [InlineData("IsmAnalysisDataFilterWithNodesAndStoriesAndLoadsAndResultsAndRebars")]
        [InlineData("IsmAnalysisDataFilterWithNodesAndStoriesAndRebars")]
        [InlineData("IsmAnalysisDataFilterWithNodesAndStoriesAndResultsAndRebars")]
        [InlineData("IsmAnalysisDataFilterWithStoriesAndRebars")]
        [InlineData("IsmAnalysisDataFilterWithStoriesAndResultsAndRebars")]
        public void RebarFiltersKeepTheRebarsOfMembers(string filterClass)
        {
            IIsmModel model = Read(filterClass);

            IIsmRectangleParallelRebar longitudinal = model.GetRectangleParallelRebars().Single();
            Assert.Equal("beam", longitudinal.Members.Single().Id);
            Assert.Equal(3, longitudinal.TopBarCount);
            Assert.Equal(0.016, longitudinal.Material.Diameter);
            IIsmRectangleTieRebar tie = model.GetRectangleTieRebars().Single();
            Assert.Equal(0.24, tie.Width);
            Assert.Equal(0.2, tie.Spacing);
            Assert.Equal(0.3, model.GetCircleTieRebars().Single().Diameter);
        }

        [Fact]
        public void UpdateReplacesWhatTheFilterKeepsAndLeavesTheRest()
        {
            Api.CreateRepositoryWithoutUi(repository, BuildModel(), "created");
            IIsmModel application = Api.CreateModel();
            IIsmCurveMember beam = application.AddCurveMember("beam");
            beam.Location = Api.GeometryApi.NewLineSegment3D(0, 0, 3, 8, 0, 3);
            beam.Material = application.AddConcrete("C30");
            beam.ReactionForceAtStart = 99;

            Api.UpdateRepositoryWithoutUi(repository, application, FilterDll, "BravoLia.TsIsmFilter.IsmModelDataFilter", "Initialize", IsmChangeMagnitude.Medium, "updated");

            IIsmModel stored = Api.ReadRepositoryWithoutUi(repository, null, null, null);
            IIsmCurveMember storedBeam = stored.FindCurveMember("beam");
            Assert.Equal(8, storedBeam.Location.EndPoint.X);
            Assert.Null(storedBeam.Section);
            Assert.Null(storedBeam.Story);
            Assert.Equal(12.5, storedBeam.ReactionForceAtStart);
            Assert.Null(stored.FindObject("slab"));
            Assert.NotNull(stored.FindLoadCase("dead"));
            Assert.Equal("Level 1", stored.FindStory("story").Name);
        }

        [Fact]
        public void UpdateOfTheApplicationReportsAddedModifiedAndRemovedObjects()
        {
            Api.CreateRepositoryWithoutUi(repository, BuildModel(), "created");
            IIsmModel application = Api.ReadRepositoryWithoutUi(repository, FilterDll, "BravoLia.TsIsmFilter.IsmModelDataFilter", "Initialize");
            application.FindCurveMember("beam").Use = IsmCurveMemberUse.COLUMN;
            application.AddCurveMember("gone");

            IIsmUpdateApplicationInfo info = Api.UpdateApplicationWithoutUi(repository, application, FilterDll, "BravoLia.TsIsmFilter.IsmModelDataFilterWithStories", "Initialize");

            Assert.Equal("story", info.AddedObjects.Single().Id);
            Assert.Equal("beam", info.ModifiedObjects.Single().Id);
            Assert.Equal(IsmCurveMemberUse.BEAM, ((IIsmCurveMember)info.ModifiedObjects.Single()).Use);
            Assert.Equal("gone", info.RemovedObjects.Single().Id);
        }
    }
}
