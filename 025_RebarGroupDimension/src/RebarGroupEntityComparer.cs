/*
 * Orders RebarGroupEntity items ascending by BorderMin, using cs_net_lib.Compare.GT to test both
 * directions.
 */
using System.Collections.Generic;
using cs_net_lib;

namespace RebarGroupDimension
{
    // For sorting RebarGroupEntity collection
    public class RebarGroupEntityComparer : IComparer<RebarGroupEntity>
    {
        public int Compare(RebarGroupEntity itemA, RebarGroupEntity itemB)
        {
            double valueA = itemA.BorderMin;
            double valueB = itemB.BorderMin;
            // If GT holds in neither direction, the values count as equal and 0 is returned; a
            // null item throws as soon as BorderMin is read.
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
