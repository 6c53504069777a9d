// Stand-in for the host API (see stubs/README.md): a mark placed along the line through two points
// (view coordinates); its text runs in the line's direction.
namespace Tekla.Structures.Drawing
{
    public class AlongLinePlacing
    {
        public AlongLinePlacing(Geometry3d.Point startPoint, Geometry3d.Point endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public Geometry3d.Point StartPoint { get; set; }
        public Geometry3d.Point EndPoint { get; set; }

        public override string ToString() => "along " + StartPoint + " " + EndPoint;
    }
}
