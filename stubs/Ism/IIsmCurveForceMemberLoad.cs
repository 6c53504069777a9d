// Stand-in for the ISM SDK's curve force: a load along a curve of a member, from its start to its end values.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmCurveForceMemberLoad : IIsmObject
    {
        IIsmCurve3D Location { get; set; }
        IIsmPoint3D Force0 { get; set; }
        IIsmPoint3D Force1 { get; set; }
        IIsmPoint3D Moment0 { get; set; }
        IIsmPoint3D Moment1 { get; set; }
    }

    internal sealed class IsmCurveForce : IsmObject, IIsmCurveForceMemberLoad
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmManualLineLoadType; } }
        public IIsmCurve3D Location { get { return Get<IIsmCurve3D>("Location"); } set { Set("Location", value); } }
        public IIsmPoint3D Force0 { get { return Get<IIsmPoint3D>("Force0"); } set { Set("Force0", value); } }
        public IIsmPoint3D Force1 { get { return Get<IIsmPoint3D>("Force1"); } set { Set("Force1", value); } }
        public IIsmPoint3D Moment0 { get { return Get<IIsmPoint3D>("Moment0"); } set { Set("Moment0", value); } }
        public IIsmPoint3D Moment1 { get { return Get<IIsmPoint3D>("Moment1"); } set { Set("Moment1", value); } }
    }
}
