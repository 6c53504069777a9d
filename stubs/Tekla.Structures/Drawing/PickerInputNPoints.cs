// Stand-in for the host API (see stubs/README.md): points picked in a view (view coordinates).
namespace Tekla.Structures.Drawing
{
    public class PickerInputNPoints
    {
        public PickerInputNPoints(ViewBase view, PointList points)
        {
            View = view;
            Points = points;
        }

        public ViewBase View { get; }
        public PointList Points { get; }
    }
}
