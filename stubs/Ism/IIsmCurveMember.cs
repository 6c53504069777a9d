// Stand-in for the ISM SDK's curve member (beams, columns, braces) with its end reactions.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmCurveMember : IIsmSpanningMember
    {
        IIsmCurve3D Location { get; set; }
        IIsmCurveMemberMaterial Material { get; set; }
        IIsmSection Section { get; set; }
        IsmCurveMemberUse Use { get; set; }
        IIsmPoint3D Orientation { get; set; }
        bool MirrorShapeAboutYAxis { get; set; }
        string SteelConnectionTagAtStart { get; set; }
        string SteelConnectionTagAtEnd { get; set; }
        double? ReactionForceAtStart { get; set; }
        double? ReactionForceAtEnd { get; set; }
        double? ReactionMomentAtStart { get; set; }
        double? ReactionMomentAtEnd { get; set; }
        IIsmRectangleParallelRebar AddRectangleParallelRebar(string id);
    }

    public enum IsmCurveMemberUse { BEAM, COLUMN, HORIZONTAL_BRACE, VERTICAL_BRACE, STRIP_FOOTING }

    internal sealed class IsmCurveMember : IsmObject, IIsmCurveMember
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekCurveMember; } }
        public IIsmStory Story { get { return GetObject<IIsmStory>("Story"); } set { SetObject("Story", value); } }
        public IIsmCurve3D Location { get { return Get<IIsmCurve3D>("Location"); } set { Set("Location", value); } }
        public IIsmCurveMemberMaterial Material { get { return GetObject<IIsmCurveMemberMaterial>("Material"); } set { SetObject("Material", value); } }
        public IIsmSection Section { get { return GetObject<IIsmSection>("Section"); } set { SetObject("Section", value); } }
        public IsmCurveMemberUse Use { get { return Get<IsmCurveMemberUse>("Use"); } set { Set("Use", value); } }
        public IIsmPoint3D Orientation { get { return Get<IIsmPoint3D>("Orientation"); } set { Set("Orientation", value); } }
        public bool MirrorShapeAboutYAxis { get { return Get<bool>("MirrorShapeAboutYAxis"); } set { Set("MirrorShapeAboutYAxis", value); } }
        public string SteelConnectionTagAtStart { get { return Get<string>("SteelConnectionTagAtStart"); } set { Set("SteelConnectionTagAtStart", value); } }
        public string SteelConnectionTagAtEnd { get { return Get<string>("SteelConnectionTagAtEnd"); } set { Set("SteelConnectionTagAtEnd", value); } }
        public double? ReactionForceAtStart { get { return Get<double?>("ReactionForceAtStart"); } set { Set("ReactionForceAtStart", value); } }
        public double? ReactionForceAtEnd { get { return Get<double?>("ReactionForceAtEnd"); } set { Set("ReactionForceAtEnd", value); } }
        public double? ReactionMomentAtStart { get { return Get<double?>("ReactionMomentAtStart"); } set { Set("ReactionMomentAtStart", value); } }
        public double? ReactionMomentAtEnd { get { return Get<double?>("ReactionMomentAtEnd"); } set { Set("ReactionMomentAtEnd", value); } }

        public IIsmRectangleParallelRebar AddRectangleParallelRebar(string id) { return Owner.AddRebar(new IsmRectangleParallelRebar(), id, this); }
        public IIsmRectangleTieRebar AddRectangleTieRebar(string id) { return Owner.AddRebar(new IsmRectangleTieRebar(), id, this); }
        public IIsmCircleTieRebar AddCircleTieRebar(string id) { return Owner.AddRebar(new IsmCircleTieRebar(), id, this); }
    }
}
