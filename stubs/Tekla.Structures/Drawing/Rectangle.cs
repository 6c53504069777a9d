// Stand-in for the host API (see stubs/README.md): a rectangle in a view, given by two opposite
// corners (view coordinates).
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public class Rectangle : DrawingObject
    {
        public class RectangleAttributes
        {
            public LineTypeAttributes Line { get; set; } = new LineTypeAttributes();

            /// <summary>Takes the values of the rectangle property file &lt;name&gt;.grt (see PropertyFile); false when there is none.</summary>
            public bool LoadAttributes(string name) => Internal.PropertyFile.Load(this, name + ".grt");
        }

        [JsonConstructor] Rectangle() { }

        public Rectangle(ViewBase view, Point startPoint, Point endPoint) : base(view)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
        public RectangleAttributes Attributes { get; set; } = new RectangleAttributes();

        internal override string Describe() => base.Describe() + " from=" + StartPoint + " to=" + EndPoint + " line=" + Attributes.Line;
    }
}
