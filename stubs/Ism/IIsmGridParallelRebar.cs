// Stand-in for the ISM SDK's grid parallel rebar: layers of bars over a width and depth.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmGridParallelRebar : IIsmParallelRebar
    {
        double? Width { get; set; }
        double? Depth { get; set; }
        int? BarsPerLayer { get; set; }
        int? LayerCount { get; set; }
    }

    internal sealed class IsmGridParallelRebar : IsmRebar, IIsmGridParallelRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekGridParallelRebar; } }
        public int? BarsPerLayer { get { return Get<int?>("BarsPerLayer"); } set { Set("BarsPerLayer", value); } }
        public int? LayerCount { get { return Get<int?>("LayerCount"); } set { Set("LayerCount", value); } }
    }
}
