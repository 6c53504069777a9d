using System.Collections;
using Tekla.Structures.Geometry3d;
using TSM = Tekla.Structures.Model;

namespace Tekla.Structures.India.Common.Polygon
{
    /// <summary>
    /// Tests of points against polygons.
    /// </summary>
    public static class Geo
    {
        /// <summary>
        /// True when the point lies inside the polygon seen in XY (Z plays no part). A point on
        /// the outline may fall either way.
        /// </summary>
        public static bool IsPointInsidePolygon2D(TSM.Polygon polygon, Point point)
        {
            ArrayList points = polygon.Points;
            bool inside = false;
            for (int i = 0, j = points.Count - 1; i < points.Count; j = i++)
            {
                Point a = (Point)points[i], b = (Point)points[j];
                if ((a.Y > point.Y) != (b.Y > point.Y) && point.X < (b.X - a.X) * (point.Y - a.Y) / (b.Y - a.Y) + a.X)
                    inside = !inside;
            }
            return inside;
        }
    }
}
