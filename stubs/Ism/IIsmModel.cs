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
        IIsmCurveMemberMaterial AddConcrete(string id);
        IIsmCurveMemberMaterial AddSteel(string id);
        IIsmSteelDeck AddSteelDeck(string id);
        IIsmRebarMaterial AddRebarMaterial(string id);
        IList<IIsmRectangleParallelRebar> GetRectangleParallelRebars();
        IList<IIsmRectangleTieRebar> GetRectangleTieRebars();
        IList<IIsmCircleTieRebar> GetCircleTieRebars();

        void RemoveUnusedConcretes();
        void RemoveUnusedMaterials();
        void RemoveUnusedSections();
    }
}
