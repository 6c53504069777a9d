// Stand-in for the host API (see stubs/README.md): a point in 3D.
using System;

namespace Tekla.Structures.Geometry3d
{
    [Serializable]
    public class Point
    {
        public const double EPSILON_SQUARED = 1e-6;
        public double X;
        public double Y;
        public double Z;

        public Point() { }
        public Point(double x, double y) : this(x, y, 0) { }
        public Point(double x, double y, double z) { X = x; Y = y; Z = z; }
        public Point(Point p) : this(p.X, p.Y, p.Z) { }

        public void Translate(double x, double y, double z) { X += x; Y += y; Z += z; }
        public void Zero() { X = Y = Z = 0; }

        public static Point operator +(Point a, Point b) => new Point(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector operator -(Point a, Point b) => new Vector(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point operator *(Point a, double k) => new Point(a.X * k, a.Y * k, a.Z * k);
        public static Point operator *(double k, Point a) => a * k;
        public static Point operator /(Point a, double k) => new Point(a.X / k, a.Y / k, a.Z / k);

        public static bool AreEqual(Point a, Point b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a is null || b is null) return false;
            return Distance.PointToPoint(a, b) * Distance.PointToPoint(a, b) < EPSILON_SQUARED;
        }
        public static bool operator ==(Point a, Point b) => AreEqual(a, b);
        public static bool operator !=(Point a, Point b) => !AreEqual(a, b);
        public override bool Equals(object obj) => obj is Point p && AreEqual(this, p);
        public override int GetHashCode() => 0;

        public override string ToString() =>
            string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.000}, {1:0.000}, {2:0.000})", X, Y, Z);
    }
}
