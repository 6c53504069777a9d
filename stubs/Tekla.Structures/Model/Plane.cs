// Stand-in for the host API (see stubs/README.md): a plane of the model given by its origin and two axes.
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class Plane
    {
        public Point Origin { get; set; } = new Point();
        public Vector AxisX { get; set; } = new Vector(1, 0, 0);
        public Vector AxisY { get; set; } = new Vector(0, 1, 0);
    }
}
