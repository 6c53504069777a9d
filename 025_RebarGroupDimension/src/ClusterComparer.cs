using System.Collections.Generic;
using System.Linq;

namespace RebarGroupDimension
{
    /// <summary>
    /// Orders clusters of bar indexes by their first bar, so that the clusters follow the bars
    /// along the group. An empty cluster comes first.
    /// </summary>
    public class ClusterComparer : IComparer<List<int>>
    {
        public int Compare(List<int> itemA, List<int> itemB)
        {
            int valueA = itemA.Count == 0 ? int.MinValue : itemA.Min();
            int valueB = itemB.Count == 0 ? int.MinValue : itemB.Min();
            return valueA.CompareTo(valueB);
        }
    }
}
