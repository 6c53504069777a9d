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

    public interface IIsmSurfaceMember : IIsmSurfaceMemberRegion, IIsmSpanningMember
    {
        IIsmSurfaceMemberMaterial Material { get; set; }
        double? Thickness { get; set; }
        double? Offset { get; set; }
        IsmSurfaceMemberUse? Use { get; set; }
        IIsmSurfaceMemberOpening AddOpening(string id);
        IIsmSurfaceMemberModifier AddModifier(string id);
        IsmPlacementSurface? PlacementSurface { get; set; }
        IsmSurfaceMemberSystemKind? SystemKind { get; set; }
        string ShortId { get; }
        void CopyShadowProperty(string name);
        void SetCustomProperty(string name, object value);
        void PutInStandardForm();
        void SetUseBasedOnBoundary();
        void CopyCompatibleShadowSystemKind();
        void CopyShadowBoundaryOrientationAndAdjustAll();
        void CopyShadowBoundaryPointOrderAndAdjustAll();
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
        public IIsmRectangleTieRebar AddRectangleTieRebar(string id) { return Owner.AddRebar(new IsmRectangleTieRebar(), id, this); }
        public IIsmCircleTieRebar AddCircleTieRebar(string id) { return Owner.AddRebar(new IsmCircleTieRebar(), id, this); }
        public IIsmDiamondTieRebar AddDiamondTieRebar(string id) { return Owner.AddRebar(new IsmDiamondTieRebar(), id, this); }
        public IIsmOpenUTieRebar AddOpenUTieRebar(string id) { return Owner.AddRebar(new IsmOpenUTieRebar(), id, this); }
        public IIsmLappedTopRectangleTieRebar AddLappedTopRectangleTieRebar(string id) { return Owner.AddRebar(new IsmLappedTopRectangleTieRebar(), id, this); }
        public IIsmSpiralTieRebar AddSpiralTieRebar(string id) { return Owner.AddRebar(new IsmSpiralTieRebar(), id, this); }
        public IIsmStraightPerpendicularRebar AddStraightPerpendicularRebar(string id) { return Owner.AddRebar(new IsmStraightPerpendicularRebar(), id, this); }
        public IIsmCustomPerpendicularRebar AddCustomPerpendicularRebar(string id) { return Owner.AddRebar(new IsmCustomPerpendicularRebar(), id, this); }
        public IIsmSurfaceMemberMaterial Material { get { return GetObject<IIsmSurfaceMemberMaterial>("Material"); } set { SetObject("Material", value); } }
        public double? Thickness { get { return Get<double?>("Thickness"); } set { Set("Thickness", value); } }
        public double? Offset { get { return Get<double?>("Offset"); } set { Set("Offset", value); } }
        public IsmSurfaceMemberUse? Use { get { return Get<IsmSurfaceMemberUse?>("Use"); } set { Set("Use", value); } }
        public IList<IIsmSurfaceMemberOpening> Openings { get { return GetObjects<IIsmSurfaceMemberOpening>("Openings"); } }

        public IsmPlacementSurface? PlacementSurface { get { return Get<IsmPlacementSurface?>("PlacementSurface"); } set { Set("PlacementSurface", value); } }
        public IsmSurfaceMemberSystemKind? SystemKind { get { return Get<IsmSurfaceMemberSystemKind?>("SystemKind"); } set { Set("SystemKind", value); } }

        public IIsmSurfaceMemberModifier AddModifier(string id)
        {
            IsmSurfaceMemberModifier modifier = Owner.Add(new IsmSurfaceMemberModifier(), id);
            modifier.Properties["SurfaceMember"] = new IsmRef(Id);
            AddLink("Modifiers", modifier.Id);
            return modifier;
        }

        /// <summary>A boundary in a vertical plane makes a wall, any other a slab.</summary>
        public void SetUseBasedOnBoundary()
        {
            if (Boundary != null) Use = System.Math.Abs(IsmGeometry.Normal(Boundary).Z) < 0.5 ? IsmSurfaceMemberUse.WALL_COLUMN : IsmSurfaceMemberUse.SLAB;
        }

        public void CopyCompatibleShadowSystemKind() { CopyShadowProperty("SystemKind"); }

        /// <summary>Turns the boundary to run the way the shadow's does (same normal).</summary>
        public void CopyShadowBoundaryOrientationAndAdjustAll()
        {
            IsmSurfaceRegion shadow = Shadow() as IsmSurfaceRegion;
            if (Boundary == null || shadow == null || shadow.Boundary == null) return;
            if (IsmGeometry.Dot(IsmGeometry.Normal(Boundary), IsmGeometry.Normal(shadow.Boundary)) < 0) Boundary = IsmGeometry.Reverse(Boundary);
        }

        /// <summary>Starts the boundary at the point nearest the shadow's first point.</summary>
        public void CopyShadowBoundaryPointOrderAndAdjustAll()
        {
            IsmSurfaceRegion shadow = Shadow() as IsmSurfaceRegion;
            if (Boundary == null || shadow == null || shadow.Boundary == null) return;
            Boundary = IsmGeometry.StartNearest(Boundary, shadow.Boundary.StartPoint);
        }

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
