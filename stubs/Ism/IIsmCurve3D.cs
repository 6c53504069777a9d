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
        IList<IIsmPoint3D> ControlPoints { get; }
        IIsmPolyline3D ToDefaultPolyline();
    }

    public interface IIsmPolyline3D : IIsmCurve3D
    {
        int PointCount { get; }
        IIsmPoint3D Point(int index);
        IIsmCurve3D Segment(int index);
    }

    internal sealed class IsmCurve3D : IIsmPolyline3D
    {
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
        public IList<IIsmPoint3D> ControlPoints { get { return points.ToList(); } }
        public int PointCount { get { return points.Count; } }
        public IIsmPoint3D Point(int index) { return points[index]; }

        /// <summary>The line from the point to the next one (a closed polyline's last segment closes it).</summary>
        public IIsmCurve3D Segment(int index)
        {
            return new IsmCurve3D("LineSegment", new[] { points[index], points[(index + 1) % points.Count] });
        }

        /// <summary>The curve as a polyline through its control points (an arc through its three points).</summary>
        public IIsmPolyline3D ToDefaultPolyline()
        {
            return Kind == "LineSegment" || Kind == "Arc" ? new IsmCurve3D("Polyline", points) : this;
        }
    }
}
