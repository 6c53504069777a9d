// Stand-in for the ISM SDK's model: the objects of one application or one repository.
using System.Collections.Generic;

namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmModel
    {
        IIsmModel ShadowModel { get; }
        void LoadShadowModel(string repositoryPath, string filterDllPath, string filterClassName, string filterInitializer);
        IIsmObject FindObject(string id);

        IIsmCurveMember AddCurveMember(string id);
        IIsmCurveMember FindCurveMember(string id);
        IList<IIsmCurveMember> GetCurveMembers();
        IIsmSurfaceMember AddSurfaceMember(string id);
        IIsmSurfaceMember FindSurfaceMember(string id);
        IList<IIsmSurfaceMember> GetSurfaceMembers();
        IList<IIsmSurfaceMemberOpening> GetSurfaceMemberOpenings();
        IIsmStory AddStory(string id);
        IIsmStory FindStory(string id);
        IList<IIsmStory> GetStories();
        IIsmPointSupport AddPointSupport(string id);
        IList<IIsmPointSupport> GetPointSupports();
        IIsmLoadCase AddLoadCase(string id = null);
        IIsmLoadCase FindLoadCase(string id);
        IIsmCartesianGrid AddCartesianGrid(string id);
        IIsmCartesianGrid FindCartesianGrid(string id);
        IList<IIsmCartesianGrid> GetCartesianGrids();
        IIsmTableSection AddTableSection(string standardsOrganization, string sectionName);
        IIsmTableSection AddTableSection(string standardsOrganization, string revision, string manufacturer, string sectionName);
        IIsmCurveMemberMaterial AddConcrete(string id);
        IIsmCurveMemberMaterial AddSteel(string id);
        IIsmSteelDeck AddSteelDeck(string id);
        IIsmRebarMaterial AddRebarMaterial(string id);
        IList<IIsmRectangleParallelRebar> GetRectangleParallelRebars();
        IList<IIsmRectangleTieRebar> GetRectangleTieRebars();
        IList<IIsmCircleTieRebar> GetCircleTieRebars();

        IIsmCustomSection AddCustomSection(string id);
        IIsmFixedParametricSection AddParametricSection(string id, IsmParametricShapeKind kind);
        IIsmVaryingSection AddVaryingSection(string id);
        IList<string> AvailableTableSectionStandardsOrganizations();
        bool IsTableSectionSupported(string standardsOrganization, string sectionName);
        void MakeSectionsShadowModelCompatible(double distanceTolerance, double angleTolerance, double thicknessTolerance);
        IIsmRadialGrid AddRadialGrid(string id);
        IIsmRadialGrid FindRadialGrid(string id);
        IList<IIsmRadialGrid> GetRadialGrids();
        IIsmCartesianGridLine FindCartesianGridLine(string id);
        IIsmRadialGridLine FindRadialGridLine(string id);
        IIsmCircularGridLine FindCircularGridLine(string id);
        IList<IIsmLoadCase> GetLoadCases();
        IList<IIsmSurfaceMemberModifier> GetSurfaceMemberModifiers();
        IList<IIsmGridParallelRebar> GetGridParallelRebars();
        IList<IIsmLayerParallelRebar> GetLayerParallelRebars();
        IList<IIsmCircleParallelRebar> GetCircleParallelRebars();
        IList<IIsmCustomParallelRebar> GetCustomParallelRebars();
        IList<IIsmSingleRebar> GetSingleRebars();
        IList<IIsmDiamondTieRebar> GetDiamondTieRebars();
        IList<IIsmOpenUTieRebar> GetOpenUTieRebars();
        IList<IIsmLappedTopRectangleTieRebar> GetLappedTopRectangleTieRebars();
        IList<IIsmSpiralTieRebar> GetSpiralTieRebars();
        IList<IIsmStraightPerpendicularRebar> GetStraightPerpendicularRebars();
        IList<IIsmCustomPerpendicularRebar> GetCustomPerpendicularRebars();

        void RemoveUnusedConcretes();
        void RemoveUnusedMaterials();
        void RemoveUnusedSections();
    }
}
