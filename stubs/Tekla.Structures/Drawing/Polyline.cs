// Stand-in for the host API (see stubs/README.md): a line through points in a view (view
// coordinates).
using System.Linq;
using Newtonsoft.Json;

namespace Tekla.Structures.Drawing
{
    public class Polyline : DrawingObject
    {
        public class PolylineAttributes
        {
            public LineTypeAttributes Line { get; set; } = new LineTypeAttributes();
        }

        [JsonConstructor] Polyline() { }

        public Polyline(ViewBase view, PointList points) : base(view) { Points = points; }

        public PointList Points { get; set; } = new PointList();
        public PolylineAttributes Attributes { get; set; } = new PolylineAttributes();

        internal override string Describe() => base.Describe() + " points=" + string.Join("; ", Points.Select(p => p.ToString())) + " line=" + Attributes.Line;
    }
}
