// Stand-in for the ISM SDK's surface member modifier: a region of a surface member with its own
// material, thickness and offset.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmSurfaceMemberModifier : IIsmSurfaceMemberRegion
    {
        IIsmSurfaceMember SurfaceMember { get; }
        IIsmSurfaceMemberMaterial Material { get; set; }
        double? Thickness { get; set; }
        double? Offset { get; set; }
        IsmPlacementSurface? PlacementSurface { get; set; }
        void ForceBoundaryToBeInSurfaceMemberSurface();
    }

    internal sealed class IsmSurfaceMemberModifier : IsmSurfaceRegion, IIsmSurfaceMemberModifier
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekSurfaceModifier; } }
        public IIsmSurfaceMember SurfaceMember { get { return GetObject<IIsmSurfaceMember>("SurfaceMember"); } }
        public IIsmSurfaceMemberMaterial Material { get { return GetObject<IIsmSurfaceMemberMaterial>("Material"); } set { SetObject("Material", value); } }
        public double? Thickness { get { return Get<double?>("Thickness"); } set { Set("Thickness", value); } }
        public double? Offset { get { return Get<double?>("Offset"); } set { Set("Offset", value); } }
        public IsmPlacementSurface? PlacementSurface { get { return Get<IsmPlacementSurface?>("PlacementSurface"); } set { Set("PlacementSurface", value); } }

        /// <summary>Projects the boundary's points on the plane of the surface member's boundary.</summary>
        public void ForceBoundaryToBeInSurfaceMemberSurface()
        {
            IsmSurfaceRegion member = SurfaceMember as IsmSurfaceRegion;
            if (Boundary == null || member == null || member.Boundary == null) return;
            Boundary = IsmGeometry.ProjectOnPlaneOf(Boundary, member.Boundary);
        }
    }
}
