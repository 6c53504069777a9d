// Stand-in for the host API (see stubs/README.md): an infinite plane.
namespace Tekla.Structures.Geometry3d
{
    public class GeometricPlane
    {
        public Point Origin;
        public Vector Normal;

        public GeometricPlane() { Origin = new Point(); Normal = new Vector(0, 0, 1); }
        public GeometricPlane(Point origin, Vector normal) { Origin = origin; Normal = normal; }
        public GeometricPlane(Point origin, Vector xAxis, Vector yAxis) { Origin = origin; Normal = xAxis.Cross(yAxis); }
        public GeometricPlane(CoordinateSystem cs) : this(cs.Origin, cs.AxisX, cs.AxisY) { }

        public Vector GetNormal() => Normal.GetNormal();
    }
}
