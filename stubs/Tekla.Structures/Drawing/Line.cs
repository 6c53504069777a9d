// Stand-in for the host API (see stubs/README.md): a straight line in a view (view coordinates).
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public class Line : DrawingObject
    {
        public class LineAttributes
        {
            public LineTypeAttributes Line { get; set; } = new LineTypeAttributes();
            public ArrowheadAttributes Arrowhead { get; set; } = new ArrowheadAttributes();
        }

        [JsonConstructor] Line() { }

        public Line(ViewBase view, Point startPoint, Point endPoint) : base(view)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public Line(ViewBase view, Point startPoint, Point endPoint, LineAttributes attributes) : this(view, startPoint, endPoint)
        {
            Attributes = attributes;
        }

        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
        public LineAttributes Attributes { get; set; } = new LineAttributes();

        internal override string Describe() => base.Describe() + " from=" + StartPoint + " to=" + EndPoint + " line=" + Attributes.Line;
    }
}
