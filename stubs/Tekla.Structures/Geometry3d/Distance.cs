// Stand-in for the host API (see stubs/README.md): distances.
using System;

namespace Tekla.Structures.Geometry3d
{
    public static class Distance
    {
        public static double PointToPoint(Point a, Point b)
        {
            double dx = a.X - b.X, dy = a.Y - b.Y, dz = a.Z - b.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public static double PointToLine(Point p, Line line) =>
            PointToPoint(p, Projection.PointToLine(p, line));

        public static double PointToLineSegment(Point p, LineSegment segment)
        {
            Vector d = segment.Point2 - segment.Point1;
            double l2 = Vector.Dot(d, d);
            double t = l2 == 0 ? 0 : Math.Max(0, Math.Min(1, Vector.Dot(p - segment.Point1, d) / l2));
            return PointToPoint(p, segment.Point1 + d * t);
        }

        public static double PointToPlane(Point p, GeometricPlane plane)
        {
            Vector n = plane.GetNormal();
            return Math.Abs(Vector.Dot(p - plane.Origin, n));
        }
    }
}
