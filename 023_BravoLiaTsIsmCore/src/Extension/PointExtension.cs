using Tekla.Structures.Geometry3d;

namespace BravoLia.TsIsmCore.Extension
{
    /// <summary>
    /// Extension methods on host points.
    /// </summary>
    public static class PointExtension
    {
        /// <summary>
        /// The distance between the two points.
        /// </summary>
        public static double Distance(this Point point, Point other)
        {
            return Tekla.Structures.Geometry3d.Distance.PointToPoint(point, other);
        }
    }
}
