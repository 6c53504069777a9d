// Stand-in for the ISM SDK's curve member (beams, columns, braces) with its end reactions.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmCurveMember : IIsmSpanningMember
    {
        IIsmCurve3D Location { get; set; }
        IIsmCurveMemberMaterial Material { get; set; }
        IIsmSection Section { get; set; }
        IsmCurveMemberUse? Use { get; set; }
        IIsmPoint3D Orientation { get; set; }
        bool MirrorShapeAboutYAxis { get; set; }
        System.Collections.Generic.IList<string> SteelConnectionTagAtStart { get; set; }
        System.Collections.Generic.IList<string> SteelConnectionTagAtEnd { get; set; }
        double? ReactionForceAtStart { get; set; }
        double? ReactionForceAtEnd { get; set; }
        double? ReactionMomentAtStart { get; set; }
        double? ReactionMomentAtEnd { get; set; }
        IIsmRectangleParallelRebar AddRectangleParallelRebar(string id);
        IIsmGridParallelRebar AddGridParallelRebar(string id);
        IIsmLayerParallelRebar AddLayerParallelRebar(string id);
        IIsmCircleParallelRebar AddCircleParallelRebar(string id);
        IIsmCustomParallelRebar AddCustomParallelRebar(string id);
        IIsmSingleRebar AddSingleRebar(string id);
        IsmSectionPlacementPoint? PlacementPoint { get; set; }
        string ShortId { get; }
        void CopyShadowProperty(string name);
        void SetCustomProperty(string name, object value);
        void SetUseBasedOnLocation();
        void ReverseLocationAndAdjustAll();
        void CopyShadowMirrorAndAdjustAll();
        void CopyShadowPlacementPointAndAdjustLocation();
    }

    public enum IsmCurveMemberUse { BEAM, COLUMN, HORIZONTAL_BRACE, VERTICAL_BRACE, STRIP_FOOTING }

    internal sealed class IsmCurveMember : IsmObject, IIsmCurveMember
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekCurveMember; } }
        public IIsmStory Story { get { return GetObject<IIsmStory>("Story"); } set { SetObject("Story", value); } }
        public IIsmCurve3D Location { get { return Get<IIsmCurve3D>("Location"); } set { Set("Location", value); } }
        public IIsmCurveMemberMaterial Material { get { return GetObject<IIsmCurveMemberMaterial>("Material"); } set { SetObject("Material", value); } }
        public IIsmSection Section { get { return GetObject<IIsmSection>("Section"); } set { SetObject("Section", value); } }
        public IsmCurveMemberUse? Use { get { return Get<IsmCurveMemberUse?>("Use"); } set { Set("Use", value); } }
        public IIsmPoint3D Orientation { get { return Get<IIsmPoint3D>("Orientation"); } set { Set("Orientation", value); } }
        public bool MirrorShapeAboutYAxis { get { return Get<bool>("MirrorShapeAboutYAxis"); } set { Set("MirrorShapeAboutYAxis", value); } }
        public System.Collections.Generic.IList<string> SteelConnectionTagAtStart { get { return Tags("SteelConnectionTagAtStart"); } set { SetTags("SteelConnectionTagAtStart", value); } }
        public System.Collections.Generic.IList<string> SteelConnectionTagAtEnd { get { return Tags("SteelConnectionTagAtEnd"); } set { SetTags("SteelConnectionTagAtEnd", value); } }

        /// <summary>A tag list is kept as one text, its tags on separate lines; no text is no list.</summary>
        private System.Collections.Generic.IList<string> Tags(string name)
        {
            string text = Get<string>(name);
            return text == null ? null : text.Split('\n');
        }

        private void SetTags(string name, System.Collections.Generic.IList<string> tags)
        {
            Set(name, tags == null ? null : string.Join("\n", tags));
        }
        public double? ReactionForceAtStart { get { return Get<double?>("ReactionForceAtStart"); } set { Set("ReactionForceAtStart", value); } }
        public double? ReactionForceAtEnd { get { return Get<double?>("ReactionForceAtEnd"); } set { Set("ReactionForceAtEnd", value); } }
        public double? ReactionMomentAtStart { get { return Get<double?>("ReactionMomentAtStart"); } set { Set("ReactionMomentAtStart", value); } }
        public double? ReactionMomentAtEnd { get { return Get<double?>("ReactionMomentAtEnd"); } set { Set("ReactionMomentAtEnd", value); } }

        public IIsmRectangleParallelRebar AddRectangleParallelRebar(string id) { return Owner.AddRebar(new IsmRectangleParallelRebar(), id, this); }
        public IIsmRectangleTieRebar AddRectangleTieRebar(string id) { return Owner.AddRebar(new IsmRectangleTieRebar(), id, this); }
        public IIsmCircleTieRebar AddCircleTieRebar(string id) { return Owner.AddRebar(new IsmCircleTieRebar(), id, this); }
        public IIsmDiamondTieRebar AddDiamondTieRebar(string id) { return Owner.AddRebar(new IsmDiamondTieRebar(), id, this); }
        public IIsmOpenUTieRebar AddOpenUTieRebar(string id) { return Owner.AddRebar(new IsmOpenUTieRebar(), id, this); }
        public IIsmLappedTopRectangleTieRebar AddLappedTopRectangleTieRebar(string id) { return Owner.AddRebar(new IsmLappedTopRectangleTieRebar(), id, this); }
        public IIsmSpiralTieRebar AddSpiralTieRebar(string id) { return Owner.AddRebar(new IsmSpiralTieRebar(), id, this); }
        public IIsmStraightPerpendicularRebar AddStraightPerpendicularRebar(string id) { return Owner.AddRebar(new IsmStraightPerpendicularRebar(), id, this); }
        public IIsmCustomPerpendicularRebar AddCustomPerpendicularRebar(string id) { return Owner.AddRebar(new IsmCustomPerpendicularRebar(), id, this); }
        public IIsmGridParallelRebar AddGridParallelRebar(string id) { return Owner.AddRebar(new IsmGridParallelRebar(), id, this); }
        public IIsmLayerParallelRebar AddLayerParallelRebar(string id) { return Owner.AddRebar(new IsmLayerParallelRebar(), id, this); }
        public IIsmCircleParallelRebar AddCircleParallelRebar(string id) { return Owner.AddRebar(new IsmCircleParallelRebar(), id, this); }
        public IIsmCustomParallelRebar AddCustomParallelRebar(string id) { return Owner.AddRebar(new IsmCustomParallelRebar(), id, this); }
        public IIsmSingleRebar AddSingleRebar(string id) { return Owner.AddRebar(new IsmSingleRebar(), id, this); }
        public IsmSectionPlacementPoint? PlacementPoint { get { return Get<IsmSectionPlacementPoint?>("PlacementPoint"); } set { Set("PlacementPoint", value); } }

        /// <summary>A member within 45 degrees of vertical is a column, any other a beam.</summary>
        public void SetUseBasedOnLocation()
        {
            if (Location == null) return;
            double dx = Location.EndPoint.X - Location.StartPoint.X, dy = Location.EndPoint.Y - Location.StartPoint.Y, dz = Location.EndPoint.Z - Location.StartPoint.Z;
            Use = System.Math.Abs(dz) > System.Math.Sqrt(dx * dx + dy * dy) ? IsmCurveMemberUse.COLUMN : IsmCurveMemberUse.BEAM;
        }

        /// <summary>Runs the location the other way; the section is mirrored to stay where it was.</summary>
        public void ReverseLocationAndAdjustAll()
        {
            if (Location == null) return;
            IsmCurve3D curve = (IsmCurve3D)Location;
            Location = IsmCurve3D.Of(curve.Kind, System.Linq.Enumerable.Reverse(curve.ControlPoints()));
            MirrorShapeAboutYAxis = !MirrorShapeAboutYAxis;
        }

        public void CopyShadowMirrorAndAdjustAll() { CopyShadowProperty("MirrorShapeAboutYAxis"); }
        public void CopyShadowPlacementPointAndAdjustLocation() { CopyShadowProperty("PlacementPoint"); }
    }
}
