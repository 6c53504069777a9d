// Stand-in for the host API (see stubs/README.md): a point of a contour, with an optional chamfer.
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class ContourPoint : Point
    {
        public Chamfer Chamfer { get; set; } = new Chamfer();

        public ContourPoint() { }
        public ContourPoint(Point point, Chamfer chamfer) : base(point) { Chamfer = chamfer ?? new Chamfer(); }

        public void SetPoint(Point p) { X = p.X; Y = p.Y; Z = p.Z; }
    }
}
