// Stand-in for the host API (see stubs/README.md): a circular arc in a view (view coordinates),
// running counterclockwise from StartPoint to EndPoint the short way round, its centre on the left
// of the chord at Radius from both ends.
using System;
using System.Globalization;
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public class Arc : DrawingObject
    {
        public class ArcAttributes
        {
            public LineTypeAttributes Line { get; set; } = new LineTypeAttributes();
            public ArrowheadAttributes Arrowhead { get; set; } = new ArrowheadAttributes();
        }

        [JsonConstructor] Arc() { }

        public Arc(ViewBase view, Point startPoint, Point endPoint, double radius) : base(view)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
            Radius = radius;
        }

        public Arc(ViewBase view, Point startPoint, Point endPoint, double radius, ArcAttributes attributes) : this(view, startPoint, endPoint, radius)
        {
            Attributes = attributes;
        }

        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
        public double Radius { get; set; }
        public ArcAttributes Attributes { get; set; } = new ArcAttributes();

        /// <summary>The centre: on the chord's left normal, at Radius from both ends (the chord's middle when the chord is longer than the diameter).</summary>
        public Point CenterPoint
        {
            get
            {
                Vector chord = new Vector(EndPoint - StartPoint);
                double half = chord.GetLength() / 2;
                double h = Math.Sqrt(Math.Max(0, Radius * Radius - half * half));
                Vector left = half > 0 ? new Vector(-chord.Y, chord.X, 0).GetNormal() : new Vector();
                return new Point((StartPoint.X + EndPoint.X) / 2 + left.X * h, (StartPoint.Y + EndPoint.Y) / 2 + left.Y * h, (StartPoint.Z + EndPoint.Z) / 2);
            }
        }

        internal override string Describe() => base.Describe() + " from=" + StartPoint + " to=" + EndPoint + " radius=" +
            Radius.ToString("0.###", CultureInfo.InvariantCulture) + " centre=" + CenterPoint + " line=" + Attributes.Line;
    }
}
