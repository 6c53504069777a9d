// Stand-in for the host API (see stubs/README.md): the box round a drawing object, by its corners
// (view coordinates); Width and Height along its own sides.
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public class RectangleBoundingBox
    {
        internal RectangleBoundingBox(Point minPoint, Point maxPoint, double width, double height)
        {
            MinPoint = minPoint;
            MaxPoint = maxPoint;
            Width = width;
            Height = height;
        }

        public Point MinPoint { get; }
        public Point MaxPoint { get; }
        public double Width { get; }
        public double Height { get; }
    }
}
