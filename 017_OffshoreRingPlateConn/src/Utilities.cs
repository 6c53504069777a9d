using System;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace OffshoreRingPlateConn
{
    /// <summary>
    /// Profile sizes read from report properties, and plan geometry in the current work plane:
    /// angles are in radians and counter-clockwise about Z.
    /// </summary>
    internal static class Utilities
    {
        internal static double GetColumnDiameter(Beam column)
        {
            return ReportDouble(column, "PROFILE.DIAMETER");
        }

        internal static double BeamWidth(Beam beam)
        {
            return ReportDouble(beam, "PROFILE.WIDTH");
        }

        internal static double GetProfileHeight(Beam beam)
        {
            return ReportDouble(beam, "PROFILE.HEIGHT");
        }

        internal static double GetFlangeThickness(Beam beam)
        {
            return ReportDouble(beam, "PROFILE.FLANGE_THICKNESS");
        }

        /// <summary>The thickness of a profile without flange and web, such as a plate.</summary>
        internal static double GetPlateThickness(Beam beam)
        {
            return ReportDouble(beam, "PROFILE.PLATE_THICKNESS");
        }

        internal static bool HasFlangeAndWebThickness(Beam beam)
        {
            return GetFlangeThickness(beam) > 0 && ReportDouble(beam, "PROFILE.WEB_THICKNESS") > 0;
        }

        internal static bool HasWidthAndHeight(Beam beam)
        {
            return BeamWidth(beam) > 0 && GetProfileHeight(beam) > 0;
        }

        /// <summary>
        /// 1 when the beam's X axis points away from the origin of the current work plane (the
        /// column axis), else -1. The beam is read again in the current plane.
        /// </summary>
        internal static int Direction(Beam beam)
        {
            var current = new Beam { Identifier = beam.Identifier };
            if (!current.Select())
                current = beam;
            return Get2DDistance(new Point(), current.EndPoint) >= Get2DDistance(new Point(), current.StartPoint) ? 1 : -1;
        }

        /// <summary>The plan angle, in 0..2pi, of the beam's direction away from the column.</summary>
        internal static double GetPlanAngle(Beam beam)
        {
            var x = beam.GetCoordinateSystem().AxisX * Direction(beam);
            return GetPositiveAngleOfArcPoint(new Point(x.X, x.Y, 0), new Point());
        }

        internal static double Get2DDistance(Point point1, Point point2)
        {
            return Get2DDistance(point1.X, point1.Y, point2.X, point2.Y);
        }

        internal static double Get2DDistance(double x1, double y1, double x2, double y2)
        {
            return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        }

        /// <summary>The counter-clockwise angle, in 0..2pi, from one point to the other about the centre.</summary>
        internal static double GetPositiveAngleBetweenArcPoints(Point from, Point to, Point centre)
        {
            return Positive(GetPositiveAngleOfArcPoint(to, centre) - GetPositiveAngleOfArcPoint(from, centre));
        }

        /// <summary>The angle, in 0..2pi, of the point about the centre, from the X axis.</summary>
        internal static double GetPositiveAngleOfArcPoint(Point point, Point centre)
        {
            return Positive(Math.Atan2(point.Y - centre.Y, point.X - centre.X));
        }

        internal static double DegToRad(double degrees)
        {
            return degrees * Math.PI / 180;
        }

        internal static double RadToDeg(double radians)
        {
            return radians * 180 / Math.PI;
        }

        /// <summary>The point turned counter-clockwise about the origin in plan; Z is kept.</summary>
        internal static Point RotatedPoint(double angle, Point point)
        {
            double x, y;
            RotatePoint(angle, point.X, point.Y, out x, out y);
            return new Point(x, y, point.Z);
        }

        internal static void RotatePoint(double angle, double x, double y, out double newX, out double newY)
        {
            newX = x * Math.Cos(angle) - y * Math.Sin(angle);
            newY = x * Math.Sin(angle) + y * Math.Cos(angle);
        }

        /// <summary>The vector turned a quarter turn counter-clockwise.</summary>
        internal static void Rotate90(double dx, double dy, out double newDx, out double newDy)
        {
            newDx = -dy;
            newDy = dx;
        }

        internal static Point MidPoint(Point point1, Point point2)
        {
            return new Point((point1.X + point2.X) / 2, (point1.Y + point2.Y) / 2, (point1.Z + point2.Z) / 2);
        }

        /// <summary>The other side of a right triangle with the given hypotenuse and side.</summary>
        internal static double Side(double hypotenuse, double side)
        {
            return Math.Sqrt(hypotenuse * hypotenuse - side * side);
        }

        /// <summary>Where the two segments cross in plan; false when they do not.</summary>
        internal static bool Intersection2D(LineSegment segment1, LineSegment segment2, out Point intersection)
        {
            intersection = null;
            Point a = segment1.Point1, b = segment1.Point2, c = segment2.Point1, d = segment2.Point2;
            double denominator = (b.X - a.X) * (d.Y - c.Y) - (b.Y - a.Y) * (d.X - c.X);
            if (Math.Abs(denominator) < 1e-12)
                return false;
            double t = ((c.X - a.X) * (d.Y - c.Y) - (c.Y - a.Y) * (d.X - c.X)) / denominator;
            double u = ((c.X - a.X) * (b.Y - a.Y) - (c.Y - a.Y) * (b.X - a.X)) / denominator;
            if (t < 0 || t > 1 || u < 0 || u > 1)
                return false;
            intersection = new Point(a.X + t * (b.X - a.X), a.Y + t * (b.Y - a.Y), a.Z + t * (b.Z - a.Z));
            return true;
        }

        /// <summary>True when both points are given and lie closer than the tolerance in plan.</summary>
        internal static bool TooClose(Point point1, Point point2, double tolerance)
        {
            return point1 != null && point2 != null && Get2DDistance(point1, point2) < tolerance;
        }

        static double ReportDouble(Beam beam, string name)
        {
            double value = 0;
            beam.GetReportProperty(name, ref value);
            return value;
        }

        static double Positive(double angle)
        {
            angle %= 2 * Math.PI;
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }
    }
}
