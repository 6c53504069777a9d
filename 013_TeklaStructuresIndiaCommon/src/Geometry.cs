using System;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.India.Common
{
    /// <summary>
    /// Geometry helpers shared by the library and its callers.
    /// </summary>
    public static class Geometry
    {
        /// <summary>
        /// The point halfway between the two points.
        /// </summary>
        public static Point MidPoint(Point point1, Point point2)
        {
            return new Point((point1.X + point2.X) / 2, (point1.Y + point2.Y) / 2, (point1.Z + point2.Z) / 2);
        }

        /// <summary>
        /// The vector turned by angle degrees about the axis, counter-clockwise seen from the axis
        /// tip; the length is kept.
        /// </summary>
        public static Vector VectorRotate(Vector vector, double angle, Vector axis)
        {
            Vector k = axis.GetNormal();
            double radians = angle * Math.PI / 180;
            double cos = Math.Cos(radians), sin = Math.Sin(radians);
            // Rodrigues' rotation formula.
            return vector * cos + k.Cross(vector) * sin + k * (k.Dot(vector) * (1 - cos));
        }

        /// <summary>
        /// True when the vectors point the same or the opposite way.
        /// </summary>
        public static bool VectorIsParallel(Vector vector1, Vector vector2)
        {
            Vector cross = vector1.GetNormal().Cross(vector2.GetNormal());
            return Compare.IsEqual(cross.GetLength(), 0);
        }

        /// <summary>
        /// True when the three points lie on one line.
        /// </summary>
        public static bool IsCollinear(Point point1, Point point2, Point point3)
        {
            Vector direction = new Vector(point3 - point1);
            if (Compare.IsEqual(direction.GetLength(), 0))
                return true;
            return Compare.IsEqual(Distance.PointToLine(point2, new Line(point1, point3)), 0);
        }
    }
}
