// Stand-in for the ISM SDK's circular grid line: a circle of a radius about the grid's origin.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmCircularGridLine : IIsmGridLine
    {
        new IIsmRadialGrid Grid { get; }
        double? Radius { get; set; }
    }

    internal sealed class IsmCircularGridLine : IsmObject, IIsmCircularGridLine
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekCircularGridLine; } }
        public IIsmRadialGrid Grid { get { return GetObject<IIsmRadialGrid>("Grid"); } }
        IIsmGrid IIsmGridLine.Grid { get { return Grid; } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
        public double? Radius { get { return Get<double?>("Radius"); } set { Set("Radius", value); } }
    }
}
