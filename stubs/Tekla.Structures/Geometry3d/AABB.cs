// Stand-in for the host API (see stubs/README.md): an axis-aligned box given by its minimum and
// maximum corners.
namespace Tekla.Structures.Geometry3d
{
    public class AABB
    {
        public Point MinPoint { get; set; } = new Point();
        public Point MaxPoint { get; set; } = new Point();

        public AABB() { }
        public AABB(Point minPoint, Point maxPoint) { MinPoint = minPoint; MaxPoint = maxPoint; }

        /// <summary>True when the point lies in the box (faces included).</summary>
        public bool IsInside(Point point) =>
            point.X >= MinPoint.X && point.X <= MaxPoint.X && point.Y >= MinPoint.Y && point.Y <= MaxPoint.Y && point.Z >= MinPoint.Z && point.Z <= MaxPoint.Z;

        public Point GetCenterPoint() => new Point((MinPoint.X + MaxPoint.X) / 2, (MinPoint.Y + MaxPoint.Y) / 2, (MinPoint.Z + MaxPoint.Z) / 2);

        /// <summary>True when the boxes overlap or touch.</summary>
        public bool Collide(AABB other) =>
            MinPoint.X <= other.MaxPoint.X && other.MinPoint.X <= MaxPoint.X && MinPoint.Y <= other.MaxPoint.Y && other.MinPoint.Y <= MaxPoint.Y
            && MinPoint.Z <= other.MaxPoint.Z && other.MinPoint.Z <= MaxPoint.Z;

        /// <summary>The box grown to hold the point.</summary>
        public static AABB operator +(AABB a, Point p) => a + new AABB(p, p);

        /// <summary>The box around both boxes.</summary>
        public static AABB operator +(AABB a, AABB b) => new AABB(
            new Point(System.Math.Min(a.MinPoint.X, b.MinPoint.X), System.Math.Min(a.MinPoint.Y, b.MinPoint.Y), System.Math.Min(a.MinPoint.Z, b.MinPoint.Z)),
            new Point(System.Math.Max(a.MaxPoint.X, b.MaxPoint.X), System.Math.Max(a.MaxPoint.Y, b.MaxPoint.Y), System.Math.Max(a.MaxPoint.Z, b.MaxPoint.Z)));
    }
}
