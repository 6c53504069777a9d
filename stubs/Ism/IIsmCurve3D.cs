// Stand-in for the ISM SDK's curves: line segments and (closed) polylines, held as their control points.
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmCurve3D
    {
        IIsmPoint3D StartPoint { get; }
        IIsmPoint3D EndPoint { get; }
        int ControlPointCount { get; }
        IList<IIsmPoint3D> ControlPoints();
        bool HasStandardBoundaryDirection();
        IIsmPolyline3D ToDefaultPolyline();
    }

    public interface IIsmPolyline3D : IIsmCurve3D
    {
        int PointCount { get; }
        IIsmPoint3D Point(int index);
        IIsmCurve3D Segment(int index);
    }

    public interface IIsmLineSegment3D : IIsmCurve3D { }

    public interface IIsmCircularArc3D : IIsmCurve3D
    {
        IIsmPoint3D Center { get; }
        double Radius { get; }
    }

    internal class IsmCurve3D : IIsmPolyline3D
    {
        /// <summary>The curve of the kind: a line segment and an arc (start, middle, end) answer to their own interfaces.</summary>
        internal static IsmCurve3D Of(string kind, IEnumerable<IIsmPoint3D> points)
        {
            return kind == "LineSegment" ? new IsmLineSegment3D(points) : kind == "Arc" ? new IsmCircularArc3D(points) : new IsmCurve3D(kind, points);
        }

        /// <summary>LineSegment, Polyline or ClosedPolyline (whose last point is not repeated).</summary>
        internal readonly string Kind;
        private readonly List<IIsmPoint3D> points;

        public IsmCurve3D(string kind, IEnumerable<IIsmPoint3D> points)
        {
            Kind = kind;
            this.points = points.ToList();
        }

        public IIsmPoint3D StartPoint { get { return points[0]; } }
        public IIsmPoint3D EndPoint { get { return Kind == "ClosedPolyline" ? points[0] : points[points.Count - 1]; } }
        public int ControlPointCount { get { return points.Count; } }
        public IList<IIsmPoint3D> ControlPoints() { return points.ToList(); }

        /// <summary>A boundary runs the standard way when its normal (right hand) is a standard T axis.</summary>
        public bool HasStandardBoundaryDirection() { return IsmGeometry.Normal(this).HasStandardTAxisDirection(); }
        public int PointCount { get { return points.Count; } }
        public IIsmPoint3D Point(int index) { return points[index]; }

        /// <summary>The line from the point to the next one (a closed polyline's last segment closes it).</summary>
        public IIsmCurve3D Segment(int index)
        {
            return Of("LineSegment", new[] { points[index], points[(index + 1) % points.Count] });
        }

        /// <summary>The curve as a polyline through its control points (an arc through its three points).</summary>
        public IIsmPolyline3D ToDefaultPolyline()
        {
            return Kind == "LineSegment" || Kind == "Arc" ? new IsmCurve3D("Polyline", points) : this;
        }
    }

    internal sealed class IsmLineSegment3D : IsmCurve3D, IIsmLineSegment3D
    {
        internal IsmLineSegment3D(IEnumerable<IIsmPoint3D> points) : base("LineSegment", points) { }
    }

    /// <summary>An arc through its start, a middle point and its end; centre and radius follow from them.</summary>
    internal sealed class IsmCircularArc3D : IsmCurve3D, IIsmCircularArc3D
    {
        internal IsmCircularArc3D(IEnumerable<IIsmPoint3D> points) : base("Arc", points) { }

        public IIsmPoint3D Center
        {
            get
            {
                // The circumcentre of the three points: a + s u + t v, with u = b - a and v = c - a.
                IList<IIsmPoint3D> p = ControlPoints();
                double[] a = { p[0].X, p[0].Y, p[0].Z }, u = new double[3], v = new double[3];
                for (int i = 0; i < 3; i++) { u[i] = (i == 0 ? p[1].X : i == 1 ? p[1].Y : p[1].Z) - a[i]; v[i] = (i == 0 ? p[2].X : i == 1 ? p[2].Y : p[2].Z) - a[i]; }
                double uu = Dot(u, u), vv = Dot(v, v), uv = Dot(u, v), d = 2 * (uu * vv - uv * uv);
                double s = vv * (uu - uv) / d, t = uu * (vv - uv) / d;
                return new IsmPoint3D(a[0] + s * u[0] + t * v[0], a[1] + s * u[1] + t * v[1], a[2] + s * u[2] + t * v[2]);
            }
        }

        public double Radius
        {
            get
            {
                IIsmPoint3D c = Center, a = StartPoint;
                return System.Math.Sqrt(System.Math.Pow(a.X - c.X, 2) + System.Math.Pow(a.Y - c.Y, 2) + System.Math.Pow(a.Z - c.Z, 2));
            }
        }

        private static double Dot(double[] x, double[] y) { return x[0] * y[0] + x[1] * y[1] + x[2] * y[2]; }
    }
}
