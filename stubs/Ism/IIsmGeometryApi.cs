// Stand-in for the ISM SDK's geometry factory.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmGeometryApi
    {
        IIsmPoint3D NewPoint3D(double x, double y, double z);
        IIsmPoint2D NewPoint2D(double x, double y);
        IIsmCurve3D NewCircularArc3D(IIsmPoint3D start, IIsmPoint3D middle, IIsmPoint3D end);
        IIsmCurve3D NewCircularArc3D(IIsmPoint3D center, double radius, IIsmPoint3D startDirection, IIsmPoint3D normal, double startAngle, double sweepAngle);
        IIsmCurve3D NewLineSegment3D(IIsmPoint3D start, IIsmPoint3D end);
        IIsmCurve3D NewLineSegment3D(double x0, double y0, double z0, double x1, double y1, double z1);
        IIsmPolyline3D NewPolyline3D(IIsmPoint3D[] points);
        IIsmPolyline3D NewClosedPolyline3D(IIsmPoint3D[] points);
    }

    internal sealed class IsmGeometryApi : IIsmGeometryApi
    {
        public IIsmPoint3D NewPoint3D(double x, double y, double z) { return new IsmPoint3D(x, y, z); }
        public IIsmPoint2D NewPoint2D(double x, double y) { return new IsmPoint2D(x, y); }
        public IIsmCurve3D NewCircularArc3D(IIsmPoint3D start, IIsmPoint3D middle, IIsmPoint3D end) { return IsmCurve3D.Of("Arc", new[] { start, middle, end }); }

        /// <summary>The arc of the radius about the centre, in the plane of the normal: it starts at startAngle
        /// (radians, right hand about the normal) from the start direction and sweeps sweepAngle.</summary>
        public IIsmCurve3D NewCircularArc3D(IIsmPoint3D center, double radius, IIsmPoint3D startDirection, IIsmPoint3D normal, double startAngle, double sweepAngle)
        {
            IIsmPoint3D n = normal.UnitVector(), r = startDirection.UnitVector();
            IIsmPoint3D q = new IsmPoint3D(n.Y * r.Z - n.Z * r.Y, n.Z * r.X - n.X * r.Z, n.X * r.Y - n.Y * r.X);
            System.Func<double, IIsmPoint3D> at = a => NewPoint3D(
                center.X + radius * (r.X * System.Math.Cos(a) + q.X * System.Math.Sin(a)),
                center.Y + radius * (r.Y * System.Math.Cos(a) + q.Y * System.Math.Sin(a)),
                center.Z + radius * (r.Z * System.Math.Cos(a) + q.Z * System.Math.Sin(a)));
            return NewCircularArc3D(at(startAngle), at(startAngle + sweepAngle / 2), at(startAngle + sweepAngle));
        }
        public IIsmCurve3D NewLineSegment3D(IIsmPoint3D start, IIsmPoint3D end) { return IsmCurve3D.Of("LineSegment", new[] { start, end }); }
        public IIsmCurve3D NewLineSegment3D(double x0, double y0, double z0, double x1, double y1, double z1)
        {
            return NewLineSegment3D(NewPoint3D(x0, y0, z0), NewPoint3D(x1, y1, z1));
        }
        public IIsmPolyline3D NewPolyline3D(IIsmPoint3D[] points) { return IsmCurve3D.Of("Polyline", points); }
        public IIsmPolyline3D NewClosedPolyline3D(IIsmPoint3D[] points) { return IsmCurve3D.Of("ClosedPolyline", points); }
    }
}
