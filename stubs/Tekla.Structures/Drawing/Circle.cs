// Stand-in for the host API (see stubs/README.md): a circle in a view (view coordinates), given by
// its centre and its diameter.
using System.Globalization;
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public class Circle : DrawingObject
    {
        public class CircleAttributes
        {
            public LineTypeAttributes Line { get; set; } = new LineTypeAttributes();
        }

        [JsonConstructor] Circle() { }

        public Circle(ViewBase view, Point centerPoint, double diameter, CircleAttributes attributes) : base(view)
        {
            CenterPoint = centerPoint;
            Diameter = diameter;
            Attributes = attributes;
        }

        public Point CenterPoint { get; set; }
        public double Diameter { get; set; }
        public CircleAttributes Attributes { get; set; } = new CircleAttributes();

        internal override string Describe() => base.Describe() + " centre=" + CenterPoint + " diameter=" +
            Diameter.ToString("0.###", CultureInfo.InvariantCulture) + " line=" + Attributes.Line;
    }
}
