// Stand-in for the host API (see stubs/README.md): a closed polygon through points in a view (view
// coordinates), drawn with a line and filled with a hatch.
using System.Linq;
using Newtonsoft.Json;

namespace Tekla.Structures.Drawing
{
    public class Polygon : DrawingObject
    {
        public class PolygonAttributes
        {
            public LineTypeAttributes Line { get; set; } = new LineTypeAttributes();
            public HatchAttributes Hatch { get; set; } = new HatchAttributes();
        }

        [JsonConstructor] Polygon() { }

        public Polygon(ViewBase view, PointList points) : base(view) { Points = points; }

        public PointList Points { get; set; } = new PointList();
        public PolygonAttributes Attributes { get; set; } = new PolygonAttributes();

        internal override string Describe() => base.Describe() + " points=" + string.Join("; ", Points.Select(p => p.ToString())) +
            " line=" + Attributes.Line + " hatch=" + Attributes.Hatch;
    }
}
