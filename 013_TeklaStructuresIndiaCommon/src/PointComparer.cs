/*
 * Treats two points as equal when their distance is zero within the tolerance of Compare.
 */
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.India.Common
{
    public class PointComparer : IEqualityComparer<Point>
    {
        public bool Equals(Point x, Point y)
        {
            Vector diff = new Vector(x - y);
            return Compare.IsEqual(diff.GetLength(), 0);
        }

        /// <summary>
        /// A constant hash sends every point to one bucket, so hashed lookups always fall back to
        /// the tolerant Equals.
        /// </summary>
        public int GetHashCode(Point obj)
        {
            return 0;
        }
    }
}
