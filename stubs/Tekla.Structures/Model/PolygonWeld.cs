// Stand-in for the host API (see stubs/README.md): a weld along the points of its polygon.
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class PolygonWeld : BaseWeld
    {
        public Polygon Polygon { get; set; } = new Polygon();

        /// <summary>One geometry with the weld's polygon (global).</summary>
        public override System.Collections.ArrayList GetWeldGeometries()
        {
            var stored = LoadGlobal(Identifier.ID) as PolygonWeld ?? this;
            var polygon = new Polygon { Points = new System.Collections.ArrayList(stored.Polygon.Points.OfType<Point>().Select(p => new Point(p)).ToList()) };
            return new System.Collections.ArrayList { new Welding.WeldGeometry { Polygons = new System.Collections.ArrayList { polygon } } };
        }

        internal override string Describe() => base.Describe() + " points=" + string.Join("; ", Polygon.Points.OfType<Point>().Select(p => p.ToString()));
    }
}
