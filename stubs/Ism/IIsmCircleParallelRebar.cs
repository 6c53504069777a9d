// Stand-in for the ISM SDK's circle parallel rebar: bars on a circle.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmCircleParallelRebar : IIsmParallelRebar
    {
        double? Diameter { get; set; }
        int? BarCount { get; set; }
    }

    internal sealed class IsmCircleParallelRebar : IsmRebar, IIsmCircleParallelRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekCircleParallelRebar; } }
        public int? BarCount { get { return Get<int?>("BarCount"); } set { Set("BarCount", value); } }
    }
}
