// Stand-in for the ISM SDK's radial grid line: a ray at an angle (radians) from the grid's R axis.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmRadialGridLine : IIsmGridLine
    {
        new IIsmRadialGrid Grid { get; }
        double? Angle { get; set; }
    }

    internal sealed class IsmRadialGridLine : IsmObject, IIsmRadialGridLine
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekRadialGridLine; } }
        public IIsmRadialGrid Grid { get { return GetObject<IIsmRadialGrid>("Grid"); } }
        IIsmGrid IIsmGridLine.Grid { get { return Grid; } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
        public double? Angle { get { return Get<double?>("Angle"); } set { Set("Angle", value); } }
    }
}
