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
    }
}
