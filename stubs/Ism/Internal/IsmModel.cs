// Stand-in machinery for the ISM SDK: the model, an ordered store of objects by id.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.Ism.Api_5_0
{
    internal sealed class IsmModel : IIsmModel
    {
        private readonly List<IsmObject> objects = new List<IsmObject>();

        internal IEnumerable<IsmObject> Objects { get { return objects; } }

        public IIsmModel ShadowModel { get; private set; }

        public void LoadShadowModel(string repositoryPath, string filterDllPath, string filterClassName, string filterInitializer)
        {
            string synced = IsmRepository.SyncedPath(repositoryPath);
            ShadowModel = IsmRepository.Read(System.IO.File.Exists(synced) ? synced : repositoryPath, filterDllPath, filterClassName, filterInitializer);
        }

        internal T Add<T>(T ismObject, string id) where T : IsmObject
        {
            ismObject.Id = string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString() : id;
            if (FindObject(ismObject.Id) != null)
                throw new ArgumentException("an object with id " + ismObject.Id + " is already in the model");
            ismObject.Owner = this;
            objects.Add(ismObject);
            return ismObject;
        }

        internal T AddRebar<T>(T rebar, string id, IIsmMember member) where T : IsmRebar
        {
            Add(rebar, id).Properties["Members"] = new IsmRef(member.Id);
            return rebar;
        }

        internal void Remove(IsmObject ismObject)
        {
            objects.Remove(ismObject);
            ismObject.Owner = null;
        }

        public IIsmObject FindObject(string id)
        {
            return objects.FirstOrDefault(o => o.Id == id);
        }

        /// <summary>Null for an unknown id; an id of another type is an InvalidCastException.</summary>
        private T Find<T>(string id) where T : class
        {
            return (T)FindObject(id);
        }

        private IList<T> GetAll<T>()
        {
            return objects.OfType<T>().ToList();
        }

        public IIsmCurveMember AddCurveMember(string id) { return Add(new IsmCurveMember(), id); }
        public IIsmCurveMember FindCurveMember(string id) { return Find<IIsmCurveMember>(id); }
        public IList<IIsmCurveMember> GetCurveMembers() { return GetAll<IIsmCurveMember>(); }
        public IIsmSurfaceMember AddSurfaceMember(string id) { return Add(new IsmSurfaceMember(), id); }
        public IIsmSurfaceMember FindSurfaceMember(string id) { return Find<IIsmSurfaceMember>(id); }
        public IList<IIsmSurfaceMember> GetSurfaceMembers() { return GetAll<IIsmSurfaceMember>(); }
        public IList<IIsmSurfaceMemberOpening> GetSurfaceMemberOpenings() { return GetAll<IIsmSurfaceMemberOpening>(); }
        public IIsmStory AddStory(string id) { return Add(new IsmStory(), id); }
        public IIsmStory FindStory(string id) { return Find<IIsmStory>(id); }
        public IList<IIsmStory> GetStories() { return GetAll<IIsmStory>(); }
        public IIsmPointSupport AddPointSupport(string id) { return Add(new IsmPointSupport(), id); }
        public IList<IIsmPointSupport> GetPointSupports() { return GetAll<IIsmPointSupport>(); }
        public IIsmLoadCase AddLoadCase(string id = null) { return Add(new IsmLoadCase(), id); }
        public IIsmLoadCase FindLoadCase(string id) { return Find<IIsmLoadCase>(id); }
        public IIsmCartesianGrid AddCartesianGrid(string id) { return Add(new IsmCartesianGrid(), id); }
        public IIsmCartesianGrid FindCartesianGrid(string id) { return Find<IIsmCartesianGrid>(id); }
        public IList<IIsmCartesianGrid> GetCartesianGrids() { return GetAll<IIsmCartesianGrid>(); }
        public IIsmCurveMemberMaterial AddConcrete(string id) { return Add(new IsmMaterial(IsmObjectType.Concrete), id); }
        public IIsmCurveMemberMaterial AddSteel(string id) { return Add(new IsmSteel(), id); }
        public IIsmSteelDeck AddSteelDeck(string id) { return Add(new IsmSteelDeck(), id); }
        public IIsmRebarMaterial AddRebarMaterial(string id) { return Add(new IsmRebarMaterial(), id); }
        public IList<IIsmRectangleParallelRebar> GetRectangleParallelRebars() { return GetAll<IIsmRectangleParallelRebar>(); }
        public IList<IIsmRectangleTieRebar> GetRectangleTieRebars() { return GetAll<IIsmRectangleTieRebar>(); }
        public IList<IIsmCircleTieRebar> GetCircleTieRebars() { return GetAll<IIsmCircleTieRebar>(); }

        public IIsmCustomSection AddCustomSection(string id) { return Add(new IsmCustomSection(), id); }
        public IIsmVaryingSection AddVaryingSection(string id) { return Add(new IsmVaryingSection(), id); }

        public IIsmFixedParametricSection AddParametricSection(string id, IsmParametricShapeKind kind)
        {
            IsmParametricSection section = Add(new IsmParametricSection(), id);
            section.SetKind(kind);
            return section;
        }

        public IList<string> AvailableTableSectionStandardsOrganizations() { return IsmSectionCatalog.Organizations(); }
        public bool IsTableSectionSupported(string standardsOrganization, string sectionName) { return IsmSectionCatalog.Contains(standardsOrganization, sectionName); }

        /// <summary>A section that stands in the shadow model under the same id takes the shadow's name.</summary>
        public void MakeSectionsShadowModelCompatible(double distanceTolerance, double angleTolerance, double thicknessTolerance)
        {
            if (ShadowModel == null) return;
            foreach (IsmObject section in objects.Where(o => o is IIsmSection))
            {
                IIsmSection shadow = ShadowModel.FindObject(section.Id) as IIsmSection;
                if (shadow != null && shadow.Name != null) ((IIsmSection)section).Name = shadow.Name;
            }
        }

        public IIsmRadialGrid AddRadialGrid(string id) { return Add(new IsmRadialGrid(), id); }
        public IIsmRadialGrid FindRadialGrid(string id) { return Find<IIsmRadialGrid>(id); }
        public IList<IIsmRadialGrid> GetRadialGrids() { return GetAll<IIsmRadialGrid>(); }
        public IIsmCartesianGridLine FindCartesianGridLine(string id) { return Find<IIsmCartesianGridLine>(id); }
        public IIsmRadialGridLine FindRadialGridLine(string id) { return Find<IIsmRadialGridLine>(id); }
        public IIsmCircularGridLine FindCircularGridLine(string id) { return Find<IIsmCircularGridLine>(id); }
        public IList<IIsmLoadCase> GetLoadCases() { return GetAll<IIsmLoadCase>(); }
        public IList<IIsmSurfaceMemberModifier> GetSurfaceMemberModifiers() { return GetAll<IIsmSurfaceMemberModifier>(); }
        public IList<IIsmGridParallelRebar> GetGridParallelRebars() { return GetAll<IIsmGridParallelRebar>(); }
        public IList<IIsmLayerParallelRebar> GetLayerParallelRebars() { return GetAll<IIsmLayerParallelRebar>(); }
        public IList<IIsmCircleParallelRebar> GetCircleParallelRebars() { return GetAll<IIsmCircleParallelRebar>(); }
        public IList<IIsmCustomParallelRebar> GetCustomParallelRebars() { return GetAll<IIsmCustomParallelRebar>(); }
        public IList<IIsmSingleRebar> GetSingleRebars() { return GetAll<IIsmSingleRebar>(); }
        public IList<IIsmDiamondTieRebar> GetDiamondTieRebars() { return GetAll<IIsmDiamondTieRebar>(); }
        public IList<IIsmOpenUTieRebar> GetOpenUTieRebars() { return GetAll<IIsmOpenUTieRebar>(); }
        public IList<IIsmLappedTopRectangleTieRebar> GetLappedTopRectangleTieRebars() { return GetAll<IIsmLappedTopRectangleTieRebar>(); }
        public IList<IIsmSpiralTieRebar> GetSpiralTieRebars() { return GetAll<IIsmSpiralTieRebar>(); }
        public IList<IIsmStraightPerpendicularRebar> GetStraightPerpendicularRebars() { return GetAll<IIsmStraightPerpendicularRebar>(); }
        public IList<IIsmCustomPerpendicularRebar> GetCustomPerpendicularRebars() { return GetAll<IIsmCustomPerpendicularRebar>(); }

        /// <summary>A table section is found by its organization and name before a new one is added.</summary>
        public IIsmTableSection AddTableSection(string standardsOrganization, string sectionName)
        {
            IIsmTableSection found = GetAll<IIsmTableSection>().FirstOrDefault(s => s.StandardsOrganization == standardsOrganization && s.SectionName == sectionName);
            if (found != null) return found;
            IsmTableSection section = Add(new IsmTableSection(), null);
            section.StandardsOrganization = standardsOrganization;
            section.SectionName = sectionName;
            section.Name = sectionName;
            return section;
        }

        /// <summary>As above, keeping the catalogue's revision and manufacturer.</summary>
        public IIsmTableSection AddTableSection(string standardsOrganization, string revision, string manufacturer, string sectionName)
        {
            IsmTableSection section = (IsmTableSection)AddTableSection(standardsOrganization, sectionName);
            section.Revision = revision;
            section.Manufacturer = manufacturer;
            return section;
        }

        public void RemoveUnusedConcretes() { RemoveUnused(o => o is IIsmMaterial && o.IsmType == IsmObjectType.Concrete); }
        public void RemoveUnusedMaterials() { RemoveUnused(o => o is IIsmMaterial); }
        public void RemoveUnusedSections() { RemoveUnused(o => o is IIsmSection); }

        /// <summary>Removes the objects of the kind that no other object links to.</summary>
        private void RemoveUnused(Func<IsmObject, bool> kind)
        {
            foreach (IsmObject unused in objects.Where(kind).Where(o => !objects.Any(other => other.Links(o.Id))).ToList())
                Remove(unused);
        }
    }
}
