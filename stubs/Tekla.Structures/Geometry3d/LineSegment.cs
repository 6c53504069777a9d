// Stand-in for the host API (see stubs/README.md): a segment between two points.
namespace Tekla.Structures.Geometry3d
{
    public class LineSegment
    {
        public Point Point1;
        public Point Point2;

        public LineSegment() { Point1 = new Point(); Point2 = new Point(); }
        public LineSegment(Point p1, Point p2) { Point1 = p1; Point2 = p2; }

        public Point StartPoint { get => Point1; set => Point1 = value; }
        public Point EndPoint { get => Point2; set => Point2 = value; }
        public double Length() => Distance.PointToPoint(Point1, Point2);
        public Vector GetDirectionVector() => (Point2 - Point1).GetNormal();

        /// <summary>Equal when both ends are equal points, in the same order.</summary>
        public static bool operator ==(LineSegment a, LineSegment b) => ReferenceEquals(a, b) || (!(a is null) && !(b is null) && a.Point1 == b.Point1 && a.Point2 == b.Point2);
        public static bool operator !=(LineSegment a, LineSegment b) => !(a == b);
        public override bool Equals(object obj) => obj is LineSegment s && this == s;
        public override int GetHashCode() => 0;
    }
}
