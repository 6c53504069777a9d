namespace RebarGroupDimension
{
    using System.Collections.Generic;
    using Tekla.Structures.Geometry3d;

    /// <summary>
    /// Compare two range group data items for sort by method IComparer 
    /// </summary>
    public class RangeGroupDataComparer: IComparer<RangeGroupData>
    {
        private readonly Vector axis;

        /// <summary>
        /// Rangel group data comparer constructor
        /// </summary>
        /// <param name="inputAxis">Tekl.Structures.Geometry3d.Vector</param>
        public RangeGroupDataComparer(Vector inputAxis)
        {
            axis = inputAxis;
        }

        /// <summary>
        /// After sort by this comparer first smaller value by CS axis must be located before greater
        /// </summary>
        /// <param name="itemA">RangeGroupData</param>
        /// <param name="itemB">RangeGroupData</param>
        /// <returns>int</returns>
        public int Compare(RangeGroupData itemA, RangeGroupData itemB)
        {
            // Each item is ranked by the lower of its start and end projections. The end is Count
            // * Space along the axis, e.g. a start at 1000 with Count 4 and Space 100 gives an end
            // at 1400, so it ranks by 1000.
            Point endPoint = itemA.StartPoint + (axis.GetNormal() * itemA.Count * itemA.Space);
            double minInX = System.Math.Min(axis.Dot(new Vector(itemA.StartPoint)), axis.Dot(new Vector(endPoint)));
            endPoint = itemB.StartPoint + (axis.GetNormal() * itemB.Count * itemB.Space);
            double maxInX = System.Math.Min(axis.Dot(new Vector(itemB.StartPoint)), axis.Dot(new Vector(endPoint)));
            // Equal values return 0, so List.Sort may leave such items in any order.
            if (minInX > maxInX)
            {
                return 1;
            }
            if (maxInX > minInX)
            {
                return -1;
            }
            return 0;
        }
    }
}
