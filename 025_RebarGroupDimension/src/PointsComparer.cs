using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace RebarGroupDimension
{
    /// <summary>
    /// Orders points along an axis: the smaller projection on the axis comes first. Points whose
    /// projections are equal within cs_net_lib's tolerance compare as equal.
    /// </summary>
    public class PointsComparer : IComparer<Point>
    {
        private readonly Vector axis;

        public PointsComparer(Vector axis)
        {
            this.axis = axis.GetNormal();
        }

        public int Compare(Point itemA, Point itemB)
        {
            double valueA = this.axis.Dot(new Vector(itemA));
            double valueB = this.axis.Dot(new Vector(itemB));
            if (cs_net_lib.Compare.GT(valueA, valueB))
            {
                return 1;
            }
            else if (cs_net_lib.Compare.GT(valueB, valueA))
            {
                return -1;
            }
            return 0;
        }
    }
}
