// Stand-in for the ISM SDK's 3D point (also used as a vector: forces, moments, axes).
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmPoint3D
    {
        double X { get; }
        double Y { get; }
        double Z { get; }
    }

    internal sealed class IsmPoint3D : IIsmPoint3D
    {
        public IsmPoint3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }
    }
}
