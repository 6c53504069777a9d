// Stand-in for the ISM SDK's geometry factory.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmGeometryApi
    {
        IIsmPoint3D NewPoint3D(double x, double y, double z);
        IIsmPoint2D NewPoint2D(double x, double y);
        IIsmCurve3D NewCircularArc3D(IIsmPoint3D start, IIsmPoint3D middle, IIsmPoint3D end);
        IIsmCurve3D NewLineSegment3D(IIsmPoint3D start, IIsmPoint3D end);
        IIsmCurve3D NewLineSegment3D(double x0, double y0, double z0, double x1, double y1, double z1);
        IIsmPolyline3D NewPolyline3D(IIsmPoint3D[] points);
        IIsmPolyline3D NewClosedPolyline3D(IIsmPoint3D[] points);
    }

    internal sealed class IsmGeometryApi : IIsmGeometryApi
    {
        public IIsmPoint3D NewPoint3D(double x, double y, double z) { return new IsmPoint3D(x, y, z); }
        public IIsmPoint2D NewPoint2D(double x, double y) { return new IsmPoint2D(x, y); }
        public IIsmCurve3D NewCircularArc3D(IIsmPoint3D start, IIsmPoint3D middle, IIsmPoint3D end) { return new IsmCurve3D("Arc", new[] { start, middle, end }); }
        public IIsmCurve3D NewLineSegment3D(IIsmPoint3D start, IIsmPoint3D end) { return new IsmCurve3D("LineSegment", new[] { start, end }); }
        public IIsmCurve3D NewLineSegment3D(double x0, double y0, double z0, double x1, double y1, double z1)
        {
            return NewLineSegment3D(NewPoint3D(x0, y0, z0), NewPoint3D(x1, y1, z1));
        }
        public IIsmPolyline3D NewPolyline3D(IIsmPoint3D[] points) { return new IsmCurve3D("Polyline", points); }
        public IIsmPolyline3D NewClosedPolyline3D(IIsmPoint3D[] points) { return new IsmCurve3D("ClosedPolyline", points); }
    }
}
