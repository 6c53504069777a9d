// Stand-in for the host API (see stubs/README.md): an angle dimension in a view (view coordinates):
// the angle at its first point between the directions to its second and third points, shown at
// Distance from that point.
using System.Globalization;
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public class AngleDimension : DrawingObject
    {
        [JsonConstructor] AngleDimension() { }

        public AngleDimension(View view, Point point1, Point point2, Point point3, double distance, AngleDimensionAttributes attributes) : base(view)
        {
            Origin = point1;
            Point1 = point2;
            Point2 = point3;
            Distance = distance;
            Attributes = attributes;
        }

        public Point Origin { get; set; } = new Point();
        public Point Point1 { get; set; } = new Point();
        public Point Point2 { get; set; } = new Point();
        public double Distance { get; set; }
        public AngleDimensionAttributes Attributes { get; set; } = new AngleDimensionAttributes("standard");

        /// <summary>The angle in degrees.</summary>
        double Angle => (Point1 - Origin).GetAngleBetween(Point2 - Origin) * 180 / System.Math.PI;

        internal override string Describe() => base.Describe() + " at=" + Origin + " points=" + Point1 + "; " + Point2
            + " angle=" + Angle.ToString("0.000", CultureInfo.InvariantCulture) + " attributes=" + Attributes.AttributesFile;
    }
}
