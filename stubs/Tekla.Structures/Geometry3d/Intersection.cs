// Stand-in for the host API (see stubs/README.md): intersections of lines and planes.
using System;

namespace Tekla.Structures.Geometry3d
{
    public static class Intersection
    {
        const double Eps = 1e-9;

        /// <summary>The shortest segment between two lines; null when they are parallel.</summary>
        public static LineSegment LineToLine(Line a, Line b)
        {
            Vector d1 = a.Direction, d2 = b.Direction, r = a.Origin - b.Origin;
            double A = Vector.Dot(d1, d1), B = Vector.Dot(d1, d2), C = Vector.Dot(d2, d2);
            double D = Vector.Dot(d1, r), E = Vector.Dot(d2, r);
            double den = A * C - B * B;
            if (Math.Abs(den) < Eps * A * C || A == 0 || C == 0) return null;
            double s = (B * E - C * D) / den, t = (A * E - B * D) / den;
            return new LineSegment(a.Origin + d1 * s, b.Origin + d2 * t);
        }

        public static Point LineToPlane(Line line, GeometricPlane plane)
        {
            Vector n = plane.GetNormal();
            double den = Vector.Dot(line.Direction, n);
            if (Math.Abs(den) < Eps) return null;
            double t = Vector.Dot(plane.Origin - line.Origin, n) / den;
            return line.Origin + line.Direction * t;
        }

        public static Point LineSegmentToPlane(LineSegment segment, GeometricPlane plane)
        {
            Vector d = segment.Point2 - segment.Point1;
            Vector n = plane.GetNormal();
            double den = Vector.Dot(d, n);
            if (Math.Abs(den) < Eps) return null;
            double t = Vector.Dot(plane.Origin - segment.Point1, n) / den;
            if (t < -Eps || t > 1 + Eps) return null;
            return segment.Point1 + d * t;
        }

        public static Line PlaneToPlane(GeometricPlane a, GeometricPlane b)
        {
            Vector n1 = a.GetNormal(), n2 = b.GetNormal();
            Vector dir = n1.Cross(n2);
            if (dir.GetLength() < Eps) return null;
            double d1 = Vector.Dot(n1, new Vector(a.Origin)), d2 = Vector.Dot(n2, new Vector(b.Origin));
            Vector p = (n2.Cross(dir) * d1 + dir.Cross(n1) * d2) / Vector.Dot(dir, dir);
            return new Line(new Point(p), dir);
        }
    }
}
