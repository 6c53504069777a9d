// Stand-in for the ISM SDK's surface force: a load over a closed outline, given at three reference points.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmSurfaceForceMemberLoad : IIsmObject
    {
        IIsmCurve3D Location { get; set; }
        IIsmPoint3D Force0 { get; set; }
        IIsmPoint3D Force1 { get; set; }
        IIsmPoint3D Force2 { get; set; }
        IIsmPoint3D Moment0 { get; set; }
        IIsmPoint3D Moment1 { get; set; }
        IIsmPoint3D Moment2 { get; set; }
        IIsmPoint3D ReferencePoint0 { get; set; }
        IIsmPoint3D ReferencePoint1 { get; set; }
        IIsmPoint3D ReferencePoint2 { get; set; }
    }

    internal sealed class IsmSurfaceForce : IsmObject, IIsmSurfaceForceMemberLoad
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmManualSurfaceLoadType; } }
        public IIsmCurve3D Location { get { return Get<IIsmCurve3D>("Location"); } set { Set("Location", value); } }
        public IIsmPoint3D Force0 { get { return Get<IIsmPoint3D>("Force0"); } set { Set("Force0", value); } }
        public IIsmPoint3D Force1 { get { return Get<IIsmPoint3D>("Force1"); } set { Set("Force1", value); } }
        public IIsmPoint3D Force2 { get { return Get<IIsmPoint3D>("Force2"); } set { Set("Force2", value); } }
        public IIsmPoint3D Moment0 { get { return Get<IIsmPoint3D>("Moment0"); } set { Set("Moment0", value); } }
        public IIsmPoint3D Moment1 { get { return Get<IIsmPoint3D>("Moment1"); } set { Set("Moment1", value); } }
        public IIsmPoint3D Moment2 { get { return Get<IIsmPoint3D>("Moment2"); } set { Set("Moment2", value); } }
        public IIsmPoint3D ReferencePoint0 { get { return Get<IIsmPoint3D>("ReferencePoint0"); } set { Set("ReferencePoint0", value); } }
        public IIsmPoint3D ReferencePoint1 { get { return Get<IIsmPoint3D>("ReferencePoint1"); } set { Set("ReferencePoint1", value); } }
        public IIsmPoint3D ReferencePoint2 { get { return Get<IIsmPoint3D>("ReferencePoint2"); } set { Set("ReferencePoint2", value); } }
    }
}
