// Stand-in for the host API (see stubs/README.md): a weld along the points of its polygon.
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class PolygonWeld : BaseWeld
    {
        public Polygon Polygon { get; set; } = new Polygon();

        internal override string Describe() => base.Describe() + " points=" + string.Join("; ", Polygon.Points.OfType<Point>().Select(p => p.ToString()));
    }
}
