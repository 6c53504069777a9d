// Stand-in for the ISM SDK's surface member (slabs, walls) and its openings and modifiers. The planar
// boundary is the object's own shape: like its id, no filter drops it.
using System.Collections.Generic;

namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmSurfaceMemberRegion : IIsmObject
    {
        IIsmCurve3D GetPlanarBoundary();
        void SetPlanarBoundary(IIsmCurve3D boundary);
    }

    public interface IIsmSurfaceMember : IIsmSurfaceMemberRegion, IIsmMember
    {
        IIsmSurfaceMemberMaterial Material { get; set; }
        double? Thickness { get; set; }
        double? Offset { get; set; }
        IsmSurfaceMemberUse Use { get; set; }
        IIsmSurfaceMemberOpening AddOpening(string id);
    }

    public interface IIsmSurfaceMemberOpening : IIsmSurfaceMemberRegion
    {
        IIsmSurfaceMember SurfaceMember { get; }
    }

    public enum IsmSurfaceMemberUse { SLAB, WALL_COLUMN, FOOTING, Footing = FOOTING, Spring, Dampener }

    internal abstract class IsmSurfaceRegion : IsmObject, IIsmSurfaceMemberRegion
    {
        internal IIsmCurve3D Boundary;
        public IIsmCurve3D GetPlanarBoundary() { return Boundary; }
        public void SetPlanarBoundary(IIsmCurve3D boundary) { Boundary = boundary; }
    }

    internal sealed class IsmSurfaceMember : IsmSurfaceRegion, IIsmSurfaceMember
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekSurface; } }
        public IIsmStory Story { get { return GetObject<IIsmStory>("Story"); } set { SetObject("Story", value); } }
        public IIsmSurfaceMemberMaterial Material { get { return GetObject<IIsmSurfaceMemberMaterial>("Material"); } set { SetObject("Material", value); } }
        public double? Thickness { get { return Get<double?>("Thickness"); } set { Set("Thickness", value); } }
        public double? Offset { get { return Get<double?>("Offset"); } set { Set("Offset", value); } }
        public IsmSurfaceMemberUse Use { get { return Get<IsmSurfaceMemberUse>("Use"); } set { Set("Use", value); } }
        public IList<IIsmSurfaceMemberOpening> Openings { get { return GetObjects<IIsmSurfaceMemberOpening>("Openings"); } }

        public IIsmSurfaceMemberOpening AddOpening(string id)
        {
            IsmSurfaceMemberOpening opening = Owner.Add(new IsmSurfaceMemberOpening(), id);
            opening.Properties["SurfaceMember"] = new IsmRef(Id);
            AddLink("Openings", opening.Id);
            return opening;
        }
    }

    internal sealed class IsmSurfaceMemberOpening : IsmSurfaceRegion, IIsmSurfaceMemberOpening
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekSurfaceOpening; } }
        public IIsmSurfaceMember SurfaceMember { get { return GetObject<IIsmSurfaceMember>("SurfaceMember"); } }
    }
}
