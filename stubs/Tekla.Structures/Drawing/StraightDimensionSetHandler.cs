// Stand-in for the host API (see stubs/README.md): makes straight dimension sets in a view.
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public class StraightDimensionSetHandler
    {
        /// <summary>Inserts the set in the view; null when it can't be inserted.</summary>
        public StraightDimensionSet CreateDimensionSet(ViewBase view, PointList pointList, Vector upDirection, double distance,
            StraightDimensionSet.StraightDimensionSetAttributes attributes)
        {
            var set = new StraightDimensionSet(view, pointList, upDirection, distance, attributes);
            return set.Insert() ? set : null;
        }
    }
}
