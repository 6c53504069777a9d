// Stand-in for the ISM SDK's 2D point (a bar's place in a section).
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmPoint2D
    {
        double X { get; }
        double Y { get; }
        IIsmPoint2D Minus(IIsmPoint2D other);
    }

    internal sealed class IsmPoint2D : IIsmPoint2D
    {
        public IsmPoint2D(double x, double y) { X = x; Y = y; }
        public double X { get; private set; }
        public double Y { get; private set; }
        public IIsmPoint2D Minus(IIsmPoint2D other) { return new IsmPoint2D(X - other.X, Y - other.Y); }
    }
}
