// Stand-in for the host API (see stubs/README.md): temporary graphics in the model view. There is
// no view here: each drawing is printed as a line (global coordinates).
using System;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model.UI
{
    public class GraphicsDrawer
    {
        static Point Global(Point p) => WorkPlaneHandler.Current.TransformationMatrixToGlobal.Transform(p);

        public bool DrawText(Point location, string text, Color color)
        {
            Console.WriteLine("draw text '" + text + "' at " + Global(location) + " colour " + color);
            return true;
        }

        public bool DrawLineSegment(LineSegment line, Color color) => DrawLineSegment(line.Point1, line.Point2, color);

        public bool DrawLineSegment(Point point1, Point point2, Color color)
        {
            Console.WriteLine("draw line " + Global(point1) + " to " + Global(point2) + " colour " + color);
            return true;
        }
    }
}
