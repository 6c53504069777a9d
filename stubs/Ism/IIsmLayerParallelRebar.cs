// Stand-in for the ISM SDK's layer parallel rebar: one layer of bars over a width.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmLayerParallelRebar : IIsmParallelRebar
    {
        double? Width { get; set; }
        int? BarCount { get; set; }
    }

    internal sealed class IsmLayerParallelRebar : IsmRebar, IIsmLayerParallelRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekLayerParallelRebar; } }
        public int? BarCount { get { return Get<int?>("BarCount"); } set { Set("BarCount", value); } }
    }
}
