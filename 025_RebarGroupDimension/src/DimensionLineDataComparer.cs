using System.Collections.Generic;
using System.Linq;

namespace RebarGroupDimension
{
    /// <summary>Orders dimension lines along the axis by the lowest of their points; lines without points come first.</summary>
    public class DimensionLineDataComparer : IComparer<DimensionLineData>
    {
        private readonly PointsComparer pointsComparer;

        public DimensionLineDataComparer(Tekla.Structures.Geometry3d.Vector axis)
        {
            this.pointsComparer = new PointsComparer(axis);
        }

        public int Compare(DimensionLineData itemA, DimensionLineData itemB)
        {
            var pointA = itemA.PointList.Cast<Tekla.Structures.Geometry3d.Point>().OrderBy(p => p, this.pointsComparer).FirstOrDefault();
            var pointB = itemB.PointList.Cast<Tekla.Structures.Geometry3d.Point>().OrderBy(p => p, this.pointsComparer).FirstOrDefault();
            if (pointA == null || pointB == null)
            {
                return (pointA == null ? 0 : 1) - (pointB == null ? 0 : 1);
            }
            return this.pointsComparer.Compare(pointA, pointB);
        }
    }
}
