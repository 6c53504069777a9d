// Stand-in for the host API (see stubs/README.md): builds transformation matrices.
using System;

namespace Tekla.Structures.Geometry3d
{
    public static class MatrixFactory
    {
        static void Axes(CoordinateSystem cs, out Vector x, out Vector y, out Vector z)
        {
            x = cs.AxisX.GetNormal();
            z = cs.AxisX.Cross(cs.AxisY).GetNormal();
            y = z.Cross(x).GetNormal();
        }

        /// <summary>Local coordinates of the system to global ones.</summary>
        public static Matrix FromCoordinateSystem(CoordinateSystem cs)
        {
            Axes(cs, out Vector x, out Vector y, out Vector z);
            Matrix r = new Matrix();
            Vector[] axes = { x, y, z };
            for (int i = 0; i < 3; i++) { r[i, 0] = axes[i].X; r[i, 1] = axes[i].Y; r[i, 2] = axes[i].Z; }
            r[3, 0] = cs.Origin.X; r[3, 1] = cs.Origin.Y; r[3, 2] = cs.Origin.Z;
            return r;
        }

        /// <summary>Global coordinates to local coordinates of the system.</summary>
        public static Matrix ToCoordinateSystem(CoordinateSystem cs)
        {
            Axes(cs, out Vector x, out Vector y, out Vector z);
            Matrix r = new Matrix();
            Vector[] axes = { x, y, z };
            for (int j = 0; j < 3; j++)
            {
                r[0, j] = axes[j].X; r[1, j] = axes[j].Y; r[2, j] = axes[j].Z;
                r[3, j] = -Vector.Dot(new Vector(cs.Origin), axes[j]);
            }
            return r;
        }

        /// <summary>Coordinates in the first system to coordinates in the second.</summary>
        public static Matrix ByCoordinateSystems(CoordinateSystem from, CoordinateSystem to) =>
            FromCoordinateSystem(from) * ToCoordinateSystem(to);

        /// <summary>Rotation by an angle in radians about an axis through the origin.</summary>
        public static Matrix Rotate(double angle, Vector axis)
        {
            Vector u = axis.GetNormal();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            Matrix r = new Matrix();
            // Row-vector convention: the transpose of the usual column-vector rotation.
            r[0, 0] = t * u.X * u.X + c; r[1, 0] = t * u.X * u.Y - s * u.Z; r[2, 0] = t * u.X * u.Z + s * u.Y;
            r[0, 1] = t * u.X * u.Y + s * u.Z; r[1, 1] = t * u.Y * u.Y + c; r[2, 1] = t * u.Y * u.Z - s * u.X;
            r[0, 2] = t * u.X * u.Z - s * u.Y; r[1, 2] = t * u.Y * u.Z + s * u.X; r[2, 2] = t * u.Z * u.Z + c;
            return r;
        }
    }
}
