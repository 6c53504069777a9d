// Stand-in for the ISM SDK's custom parallel rebar: bars at given places of the section.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmCustomParallelRebar : IIsmParallelRebar
    {
        System.Collections.Generic.IList<IIsmPoint2D> BarPositions { get; set; }
        IIsmCustomParallelRebar ShadowObject { get; }
    }

    internal sealed class IsmCustomParallelRebar : IsmRebar, IIsmCustomParallelRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekCustomParallelRebar; } }
        public System.Collections.Generic.IList<IIsmPoint2D> BarPositions { get { return Get<System.Collections.Generic.IList<IIsmPoint2D>>("BarPositions"); } set { Set("BarPositions", value); } }
        public IIsmCustomParallelRebar ShadowObject { get { return Shadow() as IIsmCustomParallelRebar; } }
    }
}
