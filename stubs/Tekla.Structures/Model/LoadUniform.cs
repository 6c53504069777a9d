// Stand-in for the host API (see stubs/README.md): a uniform load over a polygon.
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class LoadUniform : Load
    {
        public double DistanceA { get; set; }
        public Vector P1 { get; set; } = new Vector();
        public Polygon Polygon { get; set; } = new Polygon();
        internal override ModelObjectEnum Kind => ModelObjectEnum.LOAD_UNIFORM;
    }
}
