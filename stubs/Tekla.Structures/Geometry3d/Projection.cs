// Stand-in for the host API (see stubs/README.md): projections onto lines and planes.
namespace Tekla.Structures.Geometry3d
{
    public static class Projection
    {
        public static Point PointToLine(Point p, Line line)
        {
            Vector d = line.Direction;
            double l2 = Vector.Dot(d, d);
            if (l2 == 0) return new Point(line.Origin);
            return line.Origin + d * (Vector.Dot(p - line.Origin, d) / l2);
        }

        public static Point PointToPlane(Point p, GeometricPlane plane)
        {
            Vector n = plane.GetNormal();
            return p + n * -Vector.Dot(p - plane.Origin, n);
        }

        public static LineSegment LineSegmentToPlane(LineSegment segment, GeometricPlane plane) =>
            new LineSegment(PointToPlane(segment.Point1, plane), PointToPlane(segment.Point2, plane));
    }
}
