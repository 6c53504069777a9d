// Stand-in for the host API (see stubs/README.md): an affine transformation, 4 rows by 3 columns;
// a point transforms as the row vector (x, y, z, 1) times the matrix.
namespace Tekla.Structures.Geometry3d
{
    public class Matrix
    {
        readonly double[,] m = new double[4, 3];

        public Matrix() { m[0, 0] = m[1, 1] = m[2, 2] = 1; }

        public Matrix(Matrix other) { m = (double[,])other.m.Clone(); }

        public double this[int row, int column] { get => m[row, column]; set => m[row, column] = value; }

        public Point Transform(Point p) => new Point(
            p.X * m[0, 0] + p.Y * m[1, 0] + p.Z * m[2, 0] + m[3, 0],
            p.X * m[0, 1] + p.Y * m[1, 1] + p.Z * m[2, 1] + m[3, 1],
            p.X * m[0, 2] + p.Y * m[1, 2] + p.Z * m[2, 2] + m[3, 2]);

        /// <summary>The direction part only: no translation.</summary>
        internal Vector TransformVector(Point v) => new Vector(
            v.X * m[0, 0] + v.Y * m[1, 0] + v.Z * m[2, 0],
            v.X * m[0, 1] + v.Y * m[1, 1] + v.Z * m[2, 1],
            v.X * m[0, 2] + v.Y * m[1, 2] + v.Z * m[2, 2]);

        public static Matrix operator *(Matrix a, Matrix b)
        {
            // a applied first, then b.
            Matrix r = new Matrix();
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 3; j++)
                {
                    double s = i == 3 ? b.m[3, j] : 0;
                    for (int k = 0; k < 3; k++) s += a.m[i, k] * b.m[k, j];
                    r.m[i, j] = s;
                }
            return r;
        }

        public Matrix GetTranspose()
        {
            Matrix r = new Matrix();
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++) r.m[i, j] = m[j, i];
            for (int j = 0; j < 3; j++) r.m[3, j] = m[3, j];
            return r;
        }

        /// <summary>The inverse of this (rigid or general affine) transformation.</summary>
        internal Matrix Inverse()
        {
            double a = m[0, 0], b = m[0, 1], c = m[0, 2], d = m[1, 0], e = m[1, 1], f = m[1, 2], g = m[2, 0], h = m[2, 1], i = m[2, 2];
            double det = a * (e * i - f * h) - b * (d * i - f * g) + c * (d * h - e * g);
            Matrix r = new Matrix();
            r.m[0, 0] = (e * i - f * h) / det; r.m[0, 1] = (c * h - b * i) / det; r.m[0, 2] = (b * f - c * e) / det;
            r.m[1, 0] = (f * g - d * i) / det; r.m[1, 1] = (a * i - c * g) / det; r.m[1, 2] = (c * d - a * f) / det;
            r.m[2, 0] = (d * h - e * g) / det; r.m[2, 1] = (b * g - a * h) / det; r.m[2, 2] = (a * e - b * d) / det;
            Vector t = r.TransformVector(new Point(m[3, 0], m[3, 1], m[3, 2]));
            r.m[3, 0] = -t.X; r.m[3, 1] = -t.Y; r.m[3, 2] = -t.Z;
            return r;
        }
    }
}
