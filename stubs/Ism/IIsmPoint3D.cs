// Stand-in for the ISM SDK's 3D point (also used as a vector: forces, moments, axes).
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmPoint3D
    {
        double X { get; }
        double Y { get; }
        double Z { get; }
        IIsmPoint3D UnitVector();
        bool HasStandardTAxisDirection();
    }

    internal sealed class IsmPoint3D : IIsmPoint3D
    {
        public IsmPoint3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }

        public IIsmPoint3D UnitVector()
        {
            double length = System.Math.Sqrt(X * X + Y * Y + Z * Z);
            return length == 0 ? this : new IsmPoint3D(X / length, Y / length, Z / length);
        }

        /// <summary>A T axis is standard when its first non-zero component of Z, Y, X is positive.</summary>
        public bool HasStandardTAxisDirection()
        {
            const double tolerance = 1e-9;
            if (System.Math.Abs(Z) > tolerance) return Z > 0;
            if (System.Math.Abs(Y) > tolerance) return Y > 0;
            return X > 0;
        }
    }
}
