using System.Collections.Generic;

namespace RebarGroupDimension.Entities
{
    /// <summary>The bars of a range that get lines: their distances from the range start, whether they are shown, the range's start and middle on the dimension line.</summary>
    public class RebarGroupLinesEntity
    {
        public RebarGroupLinesEntity(List<double> distanceList, bool isVisible, double rebarGroupStart, double rebarGroupMiddle)
        {
            this.DistanceList = distanceList;
            this.IsVisible = isVisible;
            this.RebarGroupStart = rebarGroupStart;
            this.RebarGroupMiddle = rebarGroupMiddle;
        }

        public List<double> DistanceList { get; private set; }

        public bool IsVisible { get; private set; }

        public double RebarGroupStart { get; private set; }

        public double RebarGroupMiddle { get; private set; }
    }
}
