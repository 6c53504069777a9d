// Stand-in for the host API (see stubs/README.md): an infinite line.
namespace Tekla.Structures.Geometry3d
{
    public class Line
    {
        public Point Origin;
        public Vector Direction;

        public Line() { Origin = new Point(); Direction = new Vector(); }
        public Line(Point p1, Point p2) { Origin = new Point(p1); Direction = p2 - p1; }
        public Line(Point origin, Vector direction) { Origin = new Point(origin); Direction = new Vector(direction); }
        public Line(LineSegment segment) : this(segment.Point1, segment.Point2) { }
    }
}
