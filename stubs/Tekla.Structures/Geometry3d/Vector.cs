// Stand-in for the host API (see stubs/README.md): a direction in 3D.
using System;

namespace Tekla.Structures.Geometry3d
{
    [Serializable]
    public class Vector : Point
    {
        public Vector() { }
        public Vector(double x, double y, double z) : base(x, y, z) { }
        public Vector(Point p) : base(p) { }

        public double GetLength() => Math.Sqrt(X * X + Y * Y + Z * Z);

        public double Normalize() => Normalize(1.0);
        public double Normalize(double length)
        {
            double l = GetLength();
            if (l > 0) { X *= length / l; Y *= length / l; Z *= length / l; }
            return l > 0 ? length : 0;
        }

        public Vector GetNormal()
        {
            Vector v = new Vector(this);
            v.Normalize();
            return v;
        }

        public double Dot(Vector v) => Dot(this, v);
        public static double Dot(Vector a, Vector b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        public Vector Cross(Vector v) => Cross(this, v);
        public static Vector Cross(Vector a, Vector b) =>
            new Vector(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        /// <summary>Angle in radians between the two vectors.</summary>
        public double GetAngleBetween(Vector v)
        {
            double l = GetLength() * v.GetLength();
            if (l == 0) return 0;
            double c = Math.Max(-1.0, Math.Min(1.0, Dot(v) / l));
            return Math.Acos(c);
        }

        public static Vector operator +(Vector a, Vector b) => new Vector(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector operator -(Vector a, Vector b) => new Vector(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector operator *(Vector a, double k) => new Vector(a.X * k, a.Y * k, a.Z * k);
        public static Vector operator *(double k, Vector a) => a * k;
        public static Vector operator /(Vector a, double k) => new Vector(a.X / k, a.Y / k, a.Z / k);
    }
}
